/*
 * Runs the main menu. On Android it shows a bottom banner ad and starts the AdsTest coroutine.
 * Each frame it casts a ray from the mouse position through ControllerCamera. On a left-button
 * press it routes the hit object to play, exit, rate, more, or the yes and no buttons of the exit
 * dialog. Exit only opens the confirmation dialog: quitting happens on yes, and no just hides the
 * dialog.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {

	public GameObject Play;
	public GameObject Exit;
	GameObject Rate;
	public GameObject More;
	public Camera ControllerCamera;
	RaycastHit hit;
	public AudioClip click;
	public GameObject exitDailog;
	public GameObject yes;
	public GameObject no;
	
	bool testmode = false;
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android) {
			AdmobAd.Instance().LoadBannerAd(
				AdmobAd.BannerAdType._320x50, /* See AdmobAd.BannerAdType */
				AdmobAd.AdLayout.Bottom /* See AdmobAd.AdLayout */
				);
			AdmobAd.Instance().ShowBannerAd();
			AdsTest.InitializeUnityAds(testmode);
			AdsTest.InitializeUnityAds(testmode);
			StartCoroutine (AdsTest.displayunityads());
		}
	}
	
	// Update is called once per frame
	void Update () {
		// More and Rate are found by name every frame, so renaming those scene objects stops their
		// buttons from responding.
		More = GameObject.Find("More");
		Rate = GameObject.Find("Rate");
		Ray ray = ControllerCamera.ScreenPointToRay (Input.mousePosition);
		// Only the nearest collider along the ray is compared against the buttons, so an object in
		// front of a button blocks it.
		if (Physics.Raycast(ray, out hit)) {
			if (Input.GetMouseButtonDown(0)) {
				if (hit.collider.gameObject == Play) {
					Playbutton ();
				}
				
				if (hit.collider.gameObject == Exit) {
					audio.PlayOneShot(click);
					if (Application.platform == RuntimePlatform.Android) {
						AdmobAd.Instance().ShowInterstitialAd();
						AdmobAd.Instance().LoadInterstitialAd(false);
					}
					confirmExit();
				}
				
				if (hit.collider.gameObject == More) {
					moreGames ();
				}
				
				if (hit.collider.gameObject == Rate) {
					rateGame();
				}
				
				if (hit.collider.gameObject == yes) {
					audio.PlayOneShot(click);
					Exitbutton ();
				}
				
				if (hit.collider.gameObject == no) {
					audio.PlayOneShot(click);
					exitDailog.SetActive(false);
				}
			}
		}
	}
	
	void Playbutton () {
		audio.PlayOneShot(click);
		// Build index 2 is the first scene past the menu. Timer uses the same offset to index its
		// per-level limits.
		Application.LoadLevel(2);
	}
	
	void Exitbutton () {
		Application.Quit ();
	}
	
	void rateGame () {
		audio.PlayOneShot(click);
		Application.OpenURL ("market://details?id=com.example.animaltransport");
	}
	
	void moreGames () {
		audio.PlayOneShot(click);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	void confirmExit() {
		exitDailog.SetActive(true);
	}
}
