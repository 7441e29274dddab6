using UnityEngine;

public class Trailer : MonoBehaviour {

	public Vector3 center_mass;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame this overrides the rigidbody's automatic center of mass with center_mass,
		// given in local space.
		rigidbody.centerOfMass = center_mass;
	}
}
