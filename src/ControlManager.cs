/*
 * Sequences a level by following each entry of animals in turn: while currentAnimal is below
 * animals.Length, it enables that entry's LoadAnimal and points the main camera's SmoothFollow at
 * it. After that, on even-numbered scenes it shows the driving controls, hides the joystick and
 * points an arrow at "parking" while following "back_body". On odd-numbered scenes it instead
 * plays the win sound once and ends the level 2 s later. Entering a "Finish" trigger sets reached,
 * which freezes both truck bodies; the next Update hides the controls, moves the camera to "pivot"
 * and schedules parked after 15 s. Start resets the statics so a reloaded scene begins fresh.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour {

	public static int currentAnimal;
	public GameObject[] animals;
	public GameObject controls;
	public static bool showSteering=false;
	public GameObject joystick=null, tale=null, arrow=null;

	public static bool reached = false;
	public GameObject gameplaySound;




	public AudioClip winSound;
	bool winPlayed = false;
	// Use this for initialization
	void Start () {

		this.transform.gameObject.AddComponent<AudioSource> ();
		winSound = Resources.Load<AudioClip>("Sounds/completed");


		gameplaySound = GameObject.Find ("gameplay");
		reached = false;
		currentAnimal = 0;
	    showSteering=false;


	}
	
	// Update is called once per frame
	void Update () {


				if(currentAnimal<animals.Length){
							
					animals[currentAnimal].GetComponent<LoadAnimal>().enabled=true;
					GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(animals[currentAnimal].transform);
				}else if(!reached && Application.loadedLevel%2==0){
				// The controls stay visible only while the game is neither over nor paused.
				if(GameController.IsGameOver==false && GameController.IsGamePaused==false){
					controls.SetActive(true);
				}else{
					controls.SetActive(false);
				}
				arrow.SetActive(true);
				arrow.transform.LookAt(GameObject.Find ("parking").transform);
				showSteering = true;
				joystick.SetActive(false);
				tale.SetActive(false);
				
				GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(GameObject.Find ("back_body").transform);
				GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = 4.5f;
				GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = 13f;
				
			
			}





		else if(Application.loadedLevel%2 != 0 && !winPlayed){
						joystick.SetActive(false);
						winPlayed = true;

						audio.PlayOneShot (winSound);
						
						
						Invoke("parked",2f);





			}




		if(reached)
		{
			gameplaySound.GetComponent<AudioSource> ().enabled = false;
			controls.SetActive (false);
						showSteering = false;
			arrow.SetActive (false);
						GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (GameObject.Find ("pivot").transform);
						GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 3f;
						GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 13f;
						// reached stays true on every later frame, so winPlayed ensures the sound
						// plays and parked is scheduled only once.
						if(!winPlayed){
							winPlayed = true;
							audio.PlayOneShot (winSound);
							Invoke ("parked", 15f);
						}





		}
	}


	void OnTriggerEnter(Collider other){



		if(other.tag == "Finish"){
					
			reached = true;
			// Making both bodies kinematic removes them from physics, so the truck stops where it
			// entered the trigger.
			GameObject.Find("back_body").GetComponent<Rigidbody>().isKinematic = true;
		



		
			GameObject.Find ("Truck_front").GetComponent<Rigidbody>().isKinematic = true;
			
			
			}



	}


	void parked(){
		// Reports a win (ID 1) to GameOverMessage on the Main Camera object.
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
		
	}
}
