// The build's scene list, made in code: objects named as the scripts look them up, and public
// fields wired as the inspector would. 0 splash, 1 main menu, 2 to 11 the levels, 12 level selection.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// PlayerLoop.Load runs this as its builder with printing switched off. Any number that is not
	/// 0, 1 or 12 falls through to Level, so "load 13" builds a level too.
	/// </summary>
	public static void Build (int scene) {
		if (scene == 0) Camera("Main Camera").gameObject.AddComponent<Saplash>();
		else if (scene == 1) Menu();
		else if (scene == 12) Selection();
		else Level(scene);
	}

	/// <summary>
	/// The position is set before parenting, and SetParent keeps the world position, so x, y and z
	/// are world coordinates even under a parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		if (parent != null) made.transform.SetParent(parent.transform);
		return made;
	}

	/// <summary>
	/// A hidden object also hides its children from GameObject.Find, raycasts and the player loop,
	/// since each of these checks activeInHierarchy up the parents.
	/// </summary>
	static GameObject Hidden (GameObject made) {
		made.SetActive(false);
		return made;
	}

	// A box that the pointer hits at screen point x, y.
	static GameObject Box (string name, float x, float y, GameObject parent = null) {
		GameObject made = Make(name, parent, x, y);
		// The box is 80 by 40 around its centre, so Box("Play", 400, 300) takes pointer points
		// from 360 to 440 across and from 280 to 320 up.
		made.AddComponent<Collider>().size = new Vector3(80, 40, 1);
		return made;
	}

	static GameObject UiButton (string name, Action onClick, GameObject parent = null) {
		// There is no collider: the host's click calls onClick directly, so the button can sit at
		// the origin.
		GameObject made = Make(name, parent);
		made.AddComponent<Button>().onClick = onClick;
		return made;
	}

	static Camera Camera (string name) {
		// At z -100 the unrotated camera's ray starts in front of the boxes at z 0. It is shifted
		// by the screen point and runs along +z into them.
		GameObject made = Make(name, null, 0, 0, -100);
		// Only the camera named "Main Camera" gets the tag that Camera.main looks for, so hcamera
		// never takes part in clicks.
		made.tag = name == "Main Camera" ? "MainCamera" : "Untagged";
		return made.AddComponent<Camera>();
	}

	static AudioClip Click () {
		return Resources.Load<AudioClip>("Sounds/click");
	}

	static void Menu () {
		MainMenuScene menu = Make("menu").AddComponent<MainMenuScene>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.ControllerCamera = Camera("Main Camera");
		menu.click = Click();
		menu.Play = Box("Play", 400, 300);
		menu.More = Box("More", 400, 220);
		Box("Rate", 400, 140);
		menu.Exit = Box("Exit", 400, 60);
		menu.exitDailog = Hidden(Make("exitDailog"));
		// yes and no sit under the hidden exitDailog, so they take no clicks until it is shown.
		menu.yes = Box("yes", 250, 400, menu.exitDailog);
		menu.no = Box("no", 550, 400, menu.exitDailog);
	}

	static void Selection () {
		Camera("Main Camera");
		LevelSelectionScript selection = Make("LevelSelection").AddComponent<LevelSelectionScript>();
		selection.gameObject.AddComponent<AudioSource>();
		selection.touch = Click();
		selection.Screen1 = Make("Screen1");
		selection.Screen2 = Hidden(Make("Screen2"));
		selection.Levels = new Transform[10];
		selection.locks = new Transform[10];
		for (int i = 0; i < 10; i++) {
			// The columns from i % 5 give x 100, 250, 400, 550 and 700, so Level8 (i = 7) lands at
			// 400 under Screen2. Level1 and Level6 share a spot, and only the box on the shown
			// screen is hit.
			GameObject level = Box("Level" + (i + 1), 100 + 150 * (i % 5), 300, i < 5 ? selection.Screen1 : selection.Screen2);
			selection.Levels[i] = level.transform;
			// Names count from 1 while the arrays count from 0, so locks[0] is Lock1, a hidden
			// child of Level1.
			selection.locks[i] = Hidden(Make("Lock" + (i + 1), level)).transform;
		}
		selection.LevelLockedMessage = Hidden(Make("LevelLockedMessage"));
		Box("ok", 400, 150, selection.LevelLockedMessage);
		selection.Left = Hidden(Box("Left", 50, 200));
		selection.Right = Box("Right", 750, 200);
		selection.BackButton = Box("Back", 50, 50);
		selection.Loading = Hidden(Make("Loading"));
		Box("Select", 600, 50).AddComponent<Select>();
		Box("SelectLevel", 750, 50).AddComponent<SelectLevel>().loading = selection.Loading;
	}

	static Transform[] Parts (string name, int count, GameObject parent) {
		Transform[] parts = new Transform[count];
		// Names count from 0, wheel0 to wheel5, and every part sits at the origin under its
		// parent.
		for (int i = 0; i < count; i++) parts[i] = Make(name + i, parent).transform;
		return parts;
	}

	// Even levels load the animals onto the truck and drive to the parking; odd ones unload them.
	static void Level (int scene) {
		// Scenes 2, 4, 6, 8 and 10 load the truck, while scene 3 gives false and unloads it.
		bool loading = scene % 2 == 0;
		GameObject view = Camera("Main Camera").gameObject;
		view.AddComponent<AudioSource>();
		view.AddComponent<SmoothFollow>();
		Camera("hcamera");
		Make("gameplay").AddComponent<AudioSource>();
		Make("TimerText").AddComponent<Text>();

		GameController game = view.AddComponent<GameController>();
		game.GameOver = new Sprite { name = "time-up" };
		game.PauseButton = UiButton("Pause", game.PauseGame);
		game.PauseDialoge = Hidden(Make("PauseDialoge"));
		UiButton("Resume", game.ResumeGame, game.PauseDialoge);
		UiButton("Restart", game.RestartGame, game.PauseDialoge);
		UiButton("Menu", game.MainMenuButton, game.PauseDialoge);
		game.GameOverDialoge = Hidden(Make("GameOverDialoge"));
		game.TimeGameOver = Make("Time", game.GameOverDialoge);
		game.TimeGameOver.AddComponent<Text>();
		game.ScoreGameOver = Make("Score", game.GameOverDialoge);
		game.ScoreGameOver.AddComponent<Text>();
		game.GameOverImage = Make("GameOverImage", game.GameOverDialoge);
		game.GameOverImage.AddComponent<Image>();
		game.Nextbutton = Hidden(UiButton("Next", game.NextButton, game.GameOverDialoge));
		UiButton("Restart", game.RestartGame, game.GameOverDialoge);
		UiButton("Menu", game.MainMenuButton, game.GameOverDialoge);

		game.GameControls = Make("GameControls");
		Joystick joystick = Make("joystick", game.GameControls, 100, 100).AddComponent<Joystick>();
		// The pedal and gear boxes sit 100 apart at y 60 and are 80 wide, so their hit areas do
		// not overlap.
		Box("Gas", 700, 60, game.GameControls).AddComponent<SpriteRenderer>();
		Box("Break", 600, 60, game.GameControls).AddComponent<SpriteRenderer>();
		Box("gear", 500, 60, game.GameControls).AddComponent<SpriteRenderer>();

		GameObject truck = Make("Truck_front");
		truck.AddComponent<Rigidbody>();
		CarController car = truck.AddComponent<CarController>();
		car.wheels = Parts("wheel", 6, truck);
		foreach (Transform wheel in car.wheels) wheel.gameObject.AddComponent<WheelCollider>();
		car.frdisks = Parts("disk", 2, truck);
		car.tyre = Parts("tyre", 6, truck);
		car.TrailerTyre = Parts("trailer_tyre", 4, truck);
		// The truck stays at the origin unrotated, so these child offsets are world positions too.
		GameObject trailer = Make("trailer", truck, 0, 0, -8);
		trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<Trailer>().center_mass = new Vector3(0, -0.5f, 0);

		GameObject body = Make("back_body", truck, 0, 0, -8);
		body.AddComponent<Rigidbody>();
		// The body box spans z -12 to -4, and tale below marks its rear at -12.
		body.AddComponent<Collider>().size = new Vector3(4, 3, 8);
		ControlManager control = body.AddComponent<ControlManager>();
		control.controls = Hidden(Make("controls", game.GameControls));
		control.joystick = joystick.gameObject;
		control.tale = Make("tale", truck, 0, 0, -12);
		control.arrow = Hidden(Make("arrow", null, 0, 4));
		control.animals = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// The animals stand at x -1.5 and 1.5. When loading, they wait at z -16 facing +z,
			// with targets at -10 inside the body box. When unloading, the two z values swap and
			// the animals turn 180 degrees, so each faces a target 6 units away.
			GameObject target = Hidden(Make("target" + (i + 1), null, 3 * i - 1.5f, 0, loading ? -10 : -16));
			GameObject animal = Make("animal" + (i + 1), null, 3 * i - 1.5f, 0, loading ? -16 : -10);
			animal.transform.rotation = Quaternion.Euler(0, loading ? 0 : 180, 0);
			animal.AddComponent<CharacterController>();
			animal.AddComponent<Animation>();
			LoadAnimal walker = animal.AddComponent<LoadAnimal>();
			// Disabled behaviours are left out of the player loop, so this walker gets no Start or
			// Update until something enables it.
			walker.enabled = false;
			walker.joystick = joystick;
			walker.target = target;
			walker.arrow = control.arrow;
			control.animals[i] = animal;
		}

		GameObject parking = Make("parking", null, 0, 0, 60);
		parking.tag = "Finish";
		// The Finish box spans x -3 to 3 and z 55 to 65.
		parking.AddComponent<Collider>().size = new Vector3(6, 3, 10);
		Make("pivot", null, 0, 2, 60);
		Make("sign", null, 5, 0, 60).AddComponent<Parking>().targer = truck;
		Make("windmill", null, -10, 0, 30).AddComponent<Rotate>();
		Traffic traffic = Make("traffic", null, 20).AddComponent<Traffic>();
		traffic.gameObject.AddComponent<NavMeshAgent>();
		// From its start at (20, 0, 0), these waypoints trace the other three corners of a 20 unit
		// square.
		traffic.Targets = new[] { Make("waypoint1", null, 20, 0, 20), Make("waypoint2", null, 40, 0, 20), Make("waypoint3", null, 40) };
		Make("Bus", null, -20).tag = "car";
	}
}
