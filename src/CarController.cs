/*
 * Drives a six-wheeled vehicle from three on-screen sprite controls named Gas, Break and gear.
 * Each frame Update raycasts through hcamera, using the mouse in the editor and every touch on
 * devices, to set the persistent apply_gas, apply_brakes and isForwardGear flags and swap the
 * button sprites. It then turns those flags into either brake torque or motor torque on the
 * WheelColliders reached through GetCollider. The same input raises or lowers the looping engine
 * sound's pitch, and the visible wheels and trailer tyres spin from collider rpm. Start must run
 * first, because it finds the controls and camera, loads the sprites and creates the AudioSource
 * that Update relies on.
 */
using UnityEngine;


public class CarController : MonoBehaviour

{

	/// <summary>
	/// Each element must carry a WheelCollider; Update reads indices 0 to 5 through GetCollider, so
	/// the array needs at least six entries.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Only elements 0 and 1 are used; each is yawed to the steer angle of the matching front
	/// collider.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Visual wheel transforms, one per collider 0 to 5, each spun by that collider's rpm.
	/// </summary>
	public Transform[] tyre;
	/// <summary>
	/// Four transforms, all spun from collider 0's rpm rather than from colliders of their own.
	/// </summary>
	public Transform[] TrailerTyre;

	/// <summary>
	/// Scales the ±0.6 gas value into motor torque, so the default of 30 gives ±18.
	/// </summary>
	public float enginePower=30;
	public float maxSteer=30;
	/// <summary>
	/// Start overwrites this with 270 divided by the saved "steer" preference; the default of 10
	/// gives 27.
	/// </summary>
	public float divider=30;
	GameObject car;
	/// <summary>
	/// Written to the Rigidbody at the start of every Update, so changes take effect on the next
	/// frame.
	/// </summary>
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public Vector3 Center_of_MassTrailer;
	public Vector3 Center_of_Mass_BreakTrailer;

	public float power=0;
	public float brake=0;
	public float steer=0;
	/// <summary>
	/// Selects the sign of the drive power: true gives +0.6, false gives -0.6.
	/// </summary>
	public bool isForwardGear=true;
	string gearstring = "Forward";
	int keypressed;
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	public Camera hcamera;
	
	/// <summary>
	/// Unlike power and brake, these flags persist between frames; every place that sets one to
	/// true clears the other.
	/// </summary>
	bool apply_gas;
	bool apply_brakes;
	bool isPaused;
	bool animat;
	CarController carscript;
	Vector3 v3StartRot;
	Vector2 v2Axis;
	
	float fStartAngle ;
	bool isCollisionEnable = true;

	bool flag;
	Vector2 lastMousePosition;

	public float totalRotation;
	private bool reachedMaxRotation;
	bool isMouseUp;
	/// <summary>
	/// Level time mark; Update turns isCollisionEnable back on once more than 0.9 s have passed
	/// since it.
	/// </summary>
	float timeToCollide;
	string previousCollider = string.Empty;
	public Camera backcamera;
	
	RuntimePlatform platform;
	public int i;
	public GameObject backlights;
	RaycastHit hit;
	RaycastHit hit2;
	Ray ray;
	/// <summary>
	/// Set by SetGameOverWithCrash; while true, Update's touch loops read no touches.
	/// </summary>
	bool isGameOver;

	public bool isFourWheelDrive;	
	bool isGameStart;

	// Audio Variables
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;

	Texture2D handleTexture;

	public GameObject tank;
	// Touch Down
	bool touchDown;

	Sprite BreakPressed;
	Sprite RacePressed;
	Sprite GearChanged;
	Sprite BreakImage;
	Sprite RaceImage;
	Sprite GearImage;
	
	
	void Start () {
		// Each control has a pressed and a released sprite, and Update swaps between them as
		// buttons go down and up.
		BreakPressed = (Sprite)Resources.Load("GearAndBreak/Brake-2", typeof(Sprite));
		BreakImage = (Sprite)Resources.Load("GearAndBreak/Brake-1", typeof(Sprite));
		RacePressed = (Sprite)Resources.Load("GearAndBreak/Race-2", typeof(Sprite));
		RaceImage = (Sprite)Resources.Load("GearAndBreak/Race-1", typeof(Sprite));
		GearChanged = (Sprite)Resources.Load("GearAndBreak/reverse", typeof(Sprite));
		GearImage = (Sprite)Resources.Load("GearAndBreak/drive-1", typeof(Sprite));
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes =false;
		platform = Application.platform;
		carscript = (CarController)transform.GetComponent("CarController");
		flag =false;
		isGameStart = false;
		// Update compares hit collider names against these same strings, so renaming a control
		// object breaks both the lookup and the input checks.
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find ("gear");



		// Replaces hcamera with any enabled camera named "hcamera"; if none matches, the inspector
		// value stays, and Update raycasts through it every frame.
		for(int count = 0;count<Camera.allCameras.Length;count++){
			if(Camera.allCameras[count].name == "hcamera"){
				hcamera  = Camera.allCameras[count];
			}
		}

		//Steer
		divider = 270f/PlayerPrefs.GetInt("steer",10);
		
		//Four Wheel Drive Collider
		isFourWheelDrive  = PlayerPrefs.GetInt ("fourwheeldrive") == 1;

		//Audio Initialization
		sound_carIdle =  (AudioClip)Resources.Load("Sounds/Car Idle",typeof(AudioClip));
		handleTexture = (Texture2D)Resources.Load("handle",typeof(Texture2D));


		// The source is created here so Update can vary its pitch; it loops and starts 2 s after
		// Start.
		carIdle_audio = this.transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode=AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed (2f);



	}
	/// <summary>
	/// Only stores the flag; nothing in Update reads it.
	/// </summary>
	public void isGameStarted(bool val){
		isGameStart = val;
	}



	// Update is called once per frame
	void Update () {
		// The first touch overrides the mouse ray, but both input branches below recompute the ray
		// themselves.
		ray = hcamera.ScreenPointToRay(Input.mousePosition);
		if (Input.touchCount > 0)
		{
			ray = hcamera.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
		}

		GetComponent<Rigidbody>().centerOfMass=Center_of_Mass;
		// Torque is rebuilt from the apply flags every frame, so these start at zero.
		power=0;
		brake=0;
		

		
		int i1=0,touchcount = Input.touchCount;
		// On a phone with no touches, all input is dropped, so lifting a finger anywhere stops gas
		// and brake.
		if(touchcount == 0)
		{
			if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
			{
				power = 0;
				brake = 0;
				apply_brakes = false;
				apply_gas = false;
			}
		}

		
		touchDown = false;
		// In the editor, Gas is held (GetMouseButton is true every frame the button is down),
		// while Break and gear react only on the press frame, so one click toggles the gear once.
		if(platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
		{
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				if(Input.GetMouseButton(0) && hit.collider.gameObject.name == "Gas")
				{
					
					apply_gas = true;
					apply_brakes = false;
					touchDown = true;
					gas.GetComponent<SpriteRenderer> ().sprite = RacePressed;
				}
				
				if(Input.GetMouseButtonDown(0))
				{
					if(hit.collider.gameObject.name == "Break")
					{
						breakpad.GetComponent<SpriteRenderer> ().sprite = BreakPressed;
						apply_brakes = true;
						apply_gas = false;
					}
					if(hit.collider.gameObject.name == "gear")
					{
						if(isForwardGear)
							gear.GetComponent<SpriteRenderer>().sprite = GearChanged;
						else
							gear.GetComponent<SpriteRenderer>().sprite = GearImage;
						isForwardGear =!isForwardGear;
					}
				}
				
				// The flags clear only when the button is released over Gas or Break.
				if(Input.GetMouseButtonUp (0) && Physics.Raycast(ray, out hit))
				{
					if(hit.collider.gameObject.name == "Gas")
					{
						gas.GetComponent<SpriteRenderer> ().sprite = RaceImage;
						power=0;
						brake=0;
						apply_brakes = false;
						apply_gas = false;
						
					}
					if(hit.collider.gameObject.name == "Break")
					{
						breakpad.GetComponent<SpriteRenderer> ().sprite = BreakImage;
						brake=0;
						apply_brakes = false;
						apply_gas = false;

						
					}
					
					
				}
			}
			// Pitch climbs 0.01 per frame while Gas is held and stops once it passes 1.4 (1.0
			// reaches about 1.41 after 41 frames); otherwise it falls 0.02 per frame until it is
			// no longer above 1.
			if(touchDown)
			{
				if(carIdle_audio.pitch <= 1.4f)
				{
					carIdle_audio.pitch += 0.01f;
				}
			}
			else if(!touchDown)
			{
				if(carIdle_audio.pitch > 1)
				{
					carIdle_audio.pitch -= 0.02f;
				}
				else if(carIdle_audio.pitch < 0)
				{
					carIdle_audio.pitch = 0f;
				}
			}
			
			
		}
		else
		{
			// Device path: each touch is handled on its own, so gas and brake can come from
			// different fingers; when both begin in one frame, the later touch's flag wins.
			bool TouchDownflag=false;
			for(i1 = 0;i1 < touchcount && !isGameOver;++i1)
			{
				Touch curTouch = Input.GetTouch(i1);
				ray = hcamera.ScreenPointToRay(new Vector3(curTouch.position.x,curTouch.position.y,0));
				if (Physics.Raycast(ray, out hit))
				{
					if(curTouch.phase == TouchPhase.Began)
					{
						if(hit.collider.gameObject.name == "Gas")
						{
							gas.GetComponent<SpriteRenderer> ().sprite = RacePressed;
							apply_gas = true;
							apply_brakes = false;

						}
						if(hit.collider.gameObject.name == "Break")
						{
							breakpad.GetComponent<SpriteRenderer> ().sprite = BreakPressed;
							apply_brakes = true;
							apply_gas = false;
						}
						if(hit.collider.gameObject.name == "gear")
						{
							if(isForwardGear)
								gear.GetComponent<SpriteRenderer>().sprite = GearChanged;
							else
								gear.GetComponent<SpriteRenderer>().sprite = GearImage;
							isForwardGear =!isForwardGear;
						}
					}
					
					// Lifting a finger over either pedal clears both flags.
					if(curTouch.phase == TouchPhase.Ended)
					{
						if(hit.collider.gameObject.name == "Gas")
						{
							gas.GetComponent<SpriteRenderer> ().sprite = RaceImage;

							power=0;
							brake=0;
							apply_brakes = false;
							apply_gas = false;
						}
						if(hit.collider.gameObject.name == "Break")
						{
							breakpad.GetComponent<SpriteRenderer> ().sprite = BreakImage;
							
							power=0;
							brake=0;
							apply_brakes = false;
							apply_gas = false;
						}
					}
				}	
			}



			touchDown = false;
			// A second pass sets touchDown if any current touch, in any phase, lies over Gas, so
			// holding the pedal keeps the engine pitch and gas going.
			for(i1 = 0;i1 < touchcount && !isGameOver;++i1)
			{
				Touch curTouch = Input.GetTouch(i1);
				ray = hcamera.ScreenPointToRay(new Vector3(curTouch.position.x,curTouch.position.y,0));
				if (Physics.Raycast(ray, out hit))
				{
					if(hit.collider.gameObject.name == "Gas")
					{
						touchDown = true;
						break;
					}
				}	
			}
			// While Gas is held and the pitch is at most 1.4, gas is reasserted; when Gas is
			// released, gas clears only while the pitch is still at least 1 and falling.
			if(carIdle_audio.isPlaying && touchDown)
			{
				if(carIdle_audio.pitch <= 1.4f)
				{
					carIdle_audio.pitch += 0.01f;
					apply_gas = true;
					apply_brakes = false;
				}
			}
			else if(carIdle_audio.isPlaying && !touchDown)
			{
				if(carIdle_audio.pitch >= 1)
				{
					carIdle_audio.pitch -= 0.02f;
					power=0;
					brake=0;
					apply_gas = false; 
				}
			}
		}
		
		// Gas takes precedence over brake. Brake torque scales with mass: a mass of 1000 gives
		// 120.
		if(apply_gas)
		{
			if(isForwardGear){
					power=0.6f;
			}
			else
				power = -0.6f;
		}else if(apply_brakes)
			brake=GetComponent<Rigidbody>().mass * 0.12f;
		
			// These three lines run every frame regardless of the branch above; steering goes to
			// colliders 0 and 1 only.
			power=power*enginePower;
			GetCollider (0).steerAngle= steer;
			GetCollider (1).steerAngle= steer;
		// Braking zeroes the motor on all six wheels; otherwise the brakes release and power
		// drives all six, and power is 0 when neither flag is set, so the vehicle coasts.
		if (brake > 0) {
			GetCollider (0).brakeTorque = brake;
			GetCollider (1).brakeTorque = brake;
			GetCollider (2).brakeTorque = brake;
			GetCollider (3).brakeTorque = brake;
			GetCollider (4).brakeTorque = brake;
			GetCollider (5).brakeTorque = brake;
			GetCollider (0).motorTorque = 0;
			GetCollider (1).motorTorque = 0;
			GetCollider (2).motorTorque = 0;
			GetCollider (3).motorTorque = 0;
			GetCollider (4).motorTorque = 0;
			GetCollider (5).motorTorque = 0;
		} else {
			GetCollider(0).brakeTorque =0;
			GetCollider(1).brakeTorque =0;
			GetCollider(2).brakeTorque =0;
			GetCollider(3).brakeTorque =0;
			GetCollider(4).brakeTorque =0;
			GetCollider(5).brakeTorque =0;
			
			GetCollider (0).motorTorque = power;
			GetCollider (1).motorTorque = power;
			GetCollider (2).motorTorque = power;
			GetCollider (3).motorTorque = power;
			GetCollider (4).motorTorque = power;
			GetCollider (5).motorTorque = power;
			
			if(isFourWheelDrive){

			}
		}
		
		frdisks[0].localRotation =Quaternion.Euler(0,GetCollider(0).steerAngle,0);
		frdisks[1].localRotation =Quaternion.Euler(0,GetCollider(1).steerAngle,0);

		
		
		// rpm × 6 converts revolutions per minute into degrees per second (360/60); for example,
		// 100 rpm over a 0.02 s frame turns the wheel 12°.
		tyre [0].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [1].Rotate (GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [2].Rotate (GetCollider (2).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [3].Rotate (GetCollider (3).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [4].Rotate (GetCollider (4).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [5].Rotate (GetCollider (5).rpm * 6 * Time.deltaTime, 0, 0);
		

		TrailerTyre [0].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
		TrailerTyre [1].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
		TrailerTyre [2].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
		TrailerTyre [3].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
		
		if(Time.timeSinceLevelLoad - timeToCollide> 0.9f && !isCollisionEnable)
			isCollisionEnable = true;
	}

	public void stopAllSounds(){
		carIdle_audio.Stop ();
	}
	
	/// <summary>
	/// Looks the component up on every call; the "as" cast yields null when the object has no
	/// WheelCollider.
	/// </summary>
	WheelCollider GetCollider(int n) {
		return wheels[n].gameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;
	}


	/// <summary>
	/// Clears all input and puts a holding brake of mass × 0.028 on colliders 0 to 3; Update's next
	/// pass rewrites the torques of all six colliders from the cleared flags.
	/// </summary>
	public void Pause(bool val){
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider (0).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider (1).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider (2).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider (3).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;
	}




	/// <summary>
	/// Passing true makes Update ignore every touch.
	/// </summary>
	void SetGameOverWithCrash(bool val){
		isGameOver = val;
	}

	/// <summary>
	/// This check and the two below inspect only the first touch's phase and return false when no
	/// touch exists.
	/// </summary>
	bool isTouchDown(){

		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				return true;
			}
		}
		return false;
	}
	bool isTouchMoved(){
		
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				return true;
			}
		}
		return false;
	}
	bool isTouchEnded(){

		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				return true;
			}
		}
		return false;
	}
}
