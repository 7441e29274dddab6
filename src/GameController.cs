/*
 * Runs the session state of a level. Start resets the static IsGameOver and IsGamePaused flags
 * that other scripts read, hides every "car"-tagged object whose name differs from the saved
 * CarName, and starts a 150-second Timer. Pause and Resume switch Time.timeScale together with the
 * pause UI. Restart, Next and MainMenu set timeScale back to 1 before loading, because the value
 * persists across scene loads. GameOverMessage has the same name as the message that
 * ControlManager.parked sends. IDs 1, 2 and 3 each freeze time, pause the timer and open the
 * result dialog, with 1 treated as a win that saves progress and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	public GameObject PauseButton; 
	public GameObject PauseDialoge;
	public GameObject GameControls;
	public GameObject TimeGameOver;
	public GameObject ScoreGameOver; 
	public GameObject GameOverDialoge;
	public GameObject GameOverImage;
	public static bool  IsGamePaused;
	public GameObject Nextbutton ;
	public static bool IsGameOver;
	public Sprite GameOver;
	public Sprite crashed;
	Button pausebutton;
	Timer t;

	public static int[] TimerPerlevel;
	
	public AudioClip failed;
	public AudioClip win;
	GameObject[] cars;
	string selectedCar;

	public GameObject gameplaySound;
	
	bool testmode;
	
	// Use this for initialization
	void Start () {
				

		if(Application.platform == RuntimePlatform.Android)
		{
			AdsTest.playLeadboltAudioAD();
		}

		failed = Resources.Load<AudioClip>("Sounds/Failure-WahWah");
		gameplaySound = GameObject.Find ("gameplay");
		gameplaySound.GetComponent <AudioSource> ().enabled = true;
		crashed  = Resources.Load<Sprite>("Dialogs/car-crashed");
		cars = GameObject.FindGameObjectsWithTag("car");
		selectedCar = PlayerPrefs.GetString("CarName");

		IsGameOver = false;
		IsGamePaused = false;

		carActive ();

				pausebutton = PauseButton.GetComponent<Button> ();
		
		GameObject timerObj = new GameObject ("Timer");
		t = timerObj.AddComponent<Timer>();
		// Every entry is 150, and createTimer below is passed the literal 150 rather than an
		// entry.
		TimerPerlevel = new int[]{150,150,150,150,150,150,150,150,150,150};
		createTimer(150);

		
		
	
	}

	public void PauseGame()
	{
		if(IsGameOver == false)
		{
		gameplaySound.GetComponent <AudioSource> ().enabled = false;
		IsGamePaused = true;
		pausebutton.interactable = false;
		PauseDialoge.SetActive (true);
		GameControls.SetActive(false);
		// A timeScale of 0 halts physics and deltaTime-driven motion, but Update methods keep
		// running.
		Time.timeScale = 0;
		}
	}
	
	public void ResumeGame()
	{
		gameplaySound.GetComponent <AudioSource> ().enabled = true;
		IsGamePaused =false;
		pausebutton.interactable = true;
		PauseDialoge.SetActive (false);
		GameControls.SetActive(true);
		Time.timeScale = 1;
		
	}
	
	public void RestartGame()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AdsTest.ShowLeadboltIntertestial();
		}
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		
	}
	
	public void NextButton()
	{
		
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel+1);
		
	}
	
	public void  MainMenuButton()
	{
		
		Time.timeScale = 1;
		Application.LoadLevel (1);
		
	}

	Timer createTimer(int time)
	{
		
		t.SetTimeDuration(time);
		t.Start();

		return t; 
	}


	/// <summary>
	/// Any ID other than 1, 2 or 3 only silences the gameplay music.
	/// </summary>
	public void GameOverMessage(int messageID)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(false);
		}
		gameplaySound.GetComponent <AudioSource> ().enabled = false;
		if(messageID == 1)
		{
			
			audio.PlayOneShot (win);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause ();
			Createdialoge(null);
			
			GameControls.SetActive(false);
				
			
			
				
			
		}
		if(messageID == 2)
		{
			audio.PlayOneShot (failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause ();
			Createdialoge(GameOver);
			
			GameControls.SetActive(false);
			
			
		}
		if(messageID == 3)
		{
			audio.PlayOneShot (failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause ();
			Createdialoge(crashed);
			
			GameControls.SetActive(false);	

		}
		
	}
	
	void Createdialoge(Sprite obj)
	{
		// A null sprite means a win: the score is recalculated and saved, and the level may be
		// unlocked.
		if(obj == null)
		{
			GameOverDialoge.SetActive(true);
			
				TimeGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Seconds").ToString() + " Sec";
				ScoreGameOver.GetComponent<Text>().text = ScoreCalculator().ToString();
				
				// Saves the current scene index as the unlock count. For example, the first level
				// is scene 2; finishing it raises "levels" from 1 to 2, which unlocks selection
				// indices 0 and 1.
				if(PlayerPrefs.GetInt("levels",1) <= (Application.loadedLevel -1) )
				{
					PlayerPrefs.SetInt("levels",(Application.loadedLevel -1) +1);
				}
				
				
				
				// Next is offered only below scene 11.
				if(Application.loadedLevel < 11)
				{
					Nextbutton.SetActive(true);
				}
				else
				{
					Nextbutton.SetActive(false);
				}

		}
		else
		{
			GameOverDialoge.SetActive(true);
			
			
			TimeGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Seconds").ToString() + " Sec";
			ScoreGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
			GameOverImage.GetComponent<Image>().sprite = obj;
			
			Nextbutton.SetActive(false);
			
		}
	}
	
	int ScoreCalculator()
	{
		int score;
		// Adds 1000 to the stored score, so 3000 becomes 4000; a missing or zero score gives 1000.
		score = PlayerPrefs.GetInt("Score") ==0 ? 1000 : PlayerPrefs.GetInt("Score")  + 1000;
		PlayerPrefs.SetInt("Score",score);
		return score;
	}

	/// <summary>
	/// Only the car named by the preference stays active; if no name matches, every car is hidden.
	/// </summary>
	void carActive(){
		foreach(GameObject car in cars){
					if(selectedCar != car.name){
						car.SetActive(false);
					}
		}

	}



}
