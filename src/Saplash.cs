using UnityEngine;

public class Saplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// After one second the splash loads build index 1.
		Invoke("loadMenu", 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void loadMenu () {
		Application.LoadLevel (1);
	}
}
