using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 20 degrees per second about the local up axis, independent of frame rate.
		transform.Rotate(Vector3.up * 20.0f * Time.deltaTime);
	}
}
