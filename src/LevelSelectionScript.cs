/*
 * Level menu driven by mouse raycasts against scene objects. A click on a Levels entry loads that
 * level if its index is below the unlocked count; other hits close the locked message, switch
 * between the two screens with Left and Right, or return to scene 0. The unlocked count comes from
 * the "levels" preference, which defaults to 1, and SetLock shows the lock icons for every index
 * from that count upward.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	public Transform[] Levels;
	RaycastHit hit;
	int CurrentlevelNumber;

	int unlocklevel;
	[HideInInspector]
	public int i;
	public GameObject LevelLockedMessage;

	public GameObject Screen1;
	public GameObject Screen2;
	public GameObject Left;
	public GameObject Right;
	public Transform[] locks;
	public GameObject BackButton;
	public AudioClip touch;
	public GameObject Loading;
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("levels",0) == 0)
		{
			PlayerPrefs.SetInt("levels",1);
		}
		unlocklevel = PlayerPrefs.GetInt("levels");
		SetLock ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			if (Input.GetMouseButtonDown(0))
			{
				
				// The loop uses the field i, which CheckLevelIslocked reads, so the check must
				// happen inside the loop before i moves on.
				for (i=0;i<Levels.Length;i++)
				{
				if (hit.collider.gameObject == Levels[i].gameObject)
				{	
						CheckLevelIslocked ();
						audio.PlayOneShot(touch);
				}
			}
			// The first child of the locked message acts as its close button.
			if(hit.collider.gameObject == LevelLockedMessage.transform.GetChild(0).gameObject)
			{
					audio.PlayOneShot(touch);
					LevelLockedMessage.SetActive(false);
			}
			if(hit.collider.gameObject == Left)
				{
					audio.PlayOneShot(touch);
					Right.SetActive(true);
					Left.SetActive(false);
					Screen2.SetActive(false);
					Screen1.SetActive(true);
				}
			
				if(hit.collider.gameObject == Right)
						
				{
					audio.PlayOneShot(touch);
					Right.SetActive(false);
					Left.SetActive(true);
					Screen1.SetActive(false);
					Screen2.SetActive(true);
				}

			if(hit.collider.gameObject == BackButton)
			{
				audio.PlayOneShot(touch);
				Application.LoadLevel(0);
			}

		  }
		}	
	}
	



public	void CheckLevelIslocked ()
	{
	
		if (i<unlocklevel)
		{
		
			// Index i maps to scene i+2, so index 0 loads scene 2; it is also saved as "level",
			// which Select loads again later.
			PlayerPrefs.SetInt("level",(i+2) );
			PlayerPrefs.Save();
			Loading.SetActive(true);
			Application.LoadLevel(i+2);
		}
		else
		{
			LevelLockedMessage.SetActive(true);
		}
	}

	public void SetLock()
	{
	
		// With 3 levels unlocked, locks from index 3 onward are shown.
		for (int i=unlocklevel;i<locks.Length;i++)
		 {
				locks[i].gameObject.SetActive(true);
		 }
	}
}
