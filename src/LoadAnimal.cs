/*
 * Drives one animal toward a target with the on-screen joystick through a CharacterController.
 * Once the animal is within 2 units, it passes control on by incrementing
 * ControlManager.currentAnimal and disabling itself.
 */
using UnityEngine;

public class LoadAnimal : MonoBehaviour {

	private CharacterController charactercontroller;
	private Vector3 pos;
	public Joystick joystick;
	private float dist;
	public GameObject target;
	
	private GameObject parentBody;
	public GameObject arrow;
	
	// Use this for initialization
	void Start () {
		parentBody = GameObject.Find("back_body");
		target.SetActive(true);
		arrow.SetActive(true);
		charactercontroller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		dist = Vector3.Distance(transform.position,target.transform.position);
		if (!GameController.IsGameOver && !GameController.IsGamePaused) {
			if (dist >= 2) {
				if (joystick.position.y > 0.3f) {
					// Speed is 1.5 units per second. At 60 fps one frame moves about 0.025 units.
					// Pulling back uses the same speed in reverse.
					pos = (transform.forward * 1.5f) * Time.deltaTime;
					animation.wrapMode = WrapMode.Loop;
					animation.Play ("walk");
				}
				
				if (joystick.position.y < -0.3F) {
					pos = -(transform.forward * 1.5f) * Time.deltaTime;
					animation.wrapMode = WrapMode.Loop;
					animation.Play ("walk");
				}
				
					
				if (joystick.position.x > 0.5f) {
					// Turning is a fixed 1 degree per frame, so the turn rate depends on frame
					// rate.
					transform.Rotate (0, 1, 0);
				}
				
				if (joystick.position.x < -0.5f) {
					transform.Rotate (0, -1, 0);
				}
				if (joystick.position.x < 0.1f && joystick.position.x > -0.1f && joystick.position.y < 0.1f && joystick.position.y > -0.1f) {
					animation.wrapMode = WrapMode.Loop;
					animation.Play ("idle");
				}
			} else {
				arrow.SetActive(false);
				// On even build indices the animal is parented to the object found as back_body,
				// with its local rotation zeroed, so from then on it moves with that body.
				if( Application.loadedLevel % 2 == 0 ) {
					transform.SetParent(parentBody.transform);
					transform.localRotation = Quaternion.Euler (0, 0, 0);
				}
				target.SetActive(false);
				animation.Play ("idle");
				ControlManager.currentAnimal ++;
				// Disabling the component stops further Update calls, so the counter is bumped
				// once unless the component is enabled again.
				enabled = false;
			}
			// A downward step is added every frame. pos is then cleared, so walking applies only
			// on frames where the stick is past 0.3.
			pos.y-= Time.deltaTime * 18.9f;
			charactercontroller.Move (pos);
			pos = Vector3.zero;
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				charactercontroller.Move(new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical")) * 1.5f * Time.deltaTime);
			}
		}
	}
}
