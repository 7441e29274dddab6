/*
 * Counts level time from Time.timeSinceLevelLoad, minus time spent paused. Each frame it shows the
 * seconds remaining for the current level on the TimerText object and stores the elapsed seconds
 * in PlayerPrefs. When Toggle reports that another timeDelay interval has passed, Update sends
 * GameOverMessage with 2 to Main Camera. pause and resume must be called in pairs, because resume
 * adds the gap since the last pause to the paused total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	private double start = -1.0;
	private double startTime = -1.0;
 
	private double seconds = -1.0;
	private double start_paused_seconds = -1.0;
	private double paused_seconds = -1.0;
 
	private bool isStarted = false;
	private bool isPaused = false;
	private float timeDelay;
	private GameObject TimerDisplay;
	private float timeLeft;
 
	public void reset() {
		isStarted = false;
		start_paused_seconds = 0.0;
		paused_seconds = 0.0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0.0;
	}
 
	public void Start()
	{
		TimerDisplay = GameObject.Find ("TimerText");
		reset();
 
		startTime = 0.0;
		seconds = 0.0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	void Update () {
		// TimerPerlevel is indexed by build index minus 2, so gameplay scenes start at index 2.
		// For example, a limit of 60 with 12.4 s elapsed shows 48.
		timeLeft = GameController.TimerPerlevel[Application.loadedLevel - 2] - Mathf.RoundToInt((float)seconds);
		TimerDisplay.GetComponent<Text>().text = timeLeft.ToString();
		PlayerPrefs.SetInt("Seconds", Mathf.RoundToInt((float)seconds));
		if(Toggle() == true && GameController.IsGameOver == false)
		{
			GameObject.Find("Main Camera").SendMessage("GameOverMessage", 2 );
			PlayerPrefs.SetInt("Seconds", Mathf.RoundToInt((float)seconds));
		}
	}

	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
 
	public void resume()
	{
		isPaused = false;
		// Example: pausing at 10 s and resuming at 14 s adds 4 to paused_seconds, so the count
		// skips those 4 seconds.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
 
	public void SetTimeDuration(float t){
		timeDelay = t;
	}
 
	public void Increment(float t){
		// Moving start later shrinks the elapsed time. If start would pass the current time, reset
		// restarts the count from zero instead.
		start += t;
		if (start > Time.timeSinceLevelLoad){
			reset();
		}
	}
 
	public void Decrement(float t){
		// Moving start earlier grows the elapsed time. A start below zero triggers reset.
		start -= t;
		if (start < 0.0){
			reset();
		}
	}
 
	public int GetElapsedTime(){
		if (!isPaused) {
			// While paused, the last computed value is returned unchanged, which freezes the
			// reading.
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
		}
		return (int) this.seconds;
	}
 
	public float GetElapsedSeconds(){
		if (!isPaused) {
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
		}
		return (float) this.seconds;
	}
 
	public bool Toggle(){
 
		// Pausing or ControlManager.reached stops seconds from being updated, which also freezes
		// the number shown by Update.
		if(!isPaused && !ControlManager.reached){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// startTime holds the elapsed time of the last firing. With timeDelay 5, this fires on
			// the first frames at or after 5, then about 10 and 15 seconds.
			if (seconds - startTime >= timeDelay ){ 
				startTime = seconds;
				return true;
			}
			else{
				return false;
			}
 
		}else{
			return false;
		}
	}
 
	
}
