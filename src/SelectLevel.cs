/*
 * Button that plays a click on mouse press and, on release, shows the loading object and loads
 * scene 3. The OnMouse events need a collider on the object.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

	public AudioClip clickSound;
	public GameObject loading;
	// Use this for initialization
	void Start () {
		this.transform.gameObject.AddComponent<AudioSource> ();
		this.transform.gameObject.AddComponent<AudioListener> ();
		clickSound =  Resources.Load<AudioClip>("Sounds/click");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown() {

		audio.PlayOneShot (clickSound);
	}
	
	void OnMouseUp() {

			
		loading.SetActive (true);
		Application.LoadLevel(3);	
	}

}
