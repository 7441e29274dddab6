/*
 * Button that plays a click on mouse press and, on release, loads the scene saved under "level";
 * the default is 0 if nothing was saved.
 */
using UnityEngine;

public class Select : MonoBehaviour {

	  public AudioClip clickSound;
	void Start () {
		this.transform.gameObject.AddComponent<AudioSource> ();
		this.transform.gameObject.AddComponent<AudioListener> ();

		clickSound = Resources.Load<AudioClip>("Sounds/click");


	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown() {
		
		audio.PlayOneShot (clickSound);
	}
	
	void OnMouseUp() {

		Application.LoadLevel (PlayerPrefs.GetInt ("level"));
			
	}

}
