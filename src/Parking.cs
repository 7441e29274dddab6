using UnityEngine;

public class Parking : MonoBehaviour {

	public GameObject targer;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The object turns to face targer every frame, so targer must be assigned.
		transform.LookAt(targer.transform);
	}
	
	void OnTriggerEnter(Collider other) {
	}
}
