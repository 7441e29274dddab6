// The host's part, that Unity plays on a phone: the player loop at a fixed step, and the player's
// finger as typed commands. Every camera that the scripts click through sits at the origin, so an
// object's x and y are its screen point. The stand-in's printed lines are the screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	static void Main () {
		Start(RuntimePlatform.Android, 0);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start (RuntimePlatform platform, int scene) {
		Application.platform = platform;
		PlayerLoop.builder = Scenes.Build;
		Application.LoadLevel(scene);
		Wait(0);
	}

	static void Wait (float seconds) {
		for (int frames = Math.Max(1, (int)Math.Round(seconds / PlayerLoop.step)); frames > 0; frames--) PlayerLoop.Frame();
	}

	static float Number (string[] words, int index) {
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0;
	}

	// click NAME | hold NAME SECONDS [DX DY] | wait SECONDS | enter NAME OTHER | load N
	public static void Run (string command) {
		string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (words[0] == "wait") {
			Wait(Number(words, 1));
			return;
		}
		if (words[0] == "load") {
			Application.LoadLevel((int)Number(words, 1));
			Wait(0);
			return;
		}
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		GameObject other = words.Length > 2 ? GameObject.Find(words[2]) : null;
		if (target == null || (words[0] == "enter" && other == null)) {
			Console.WriteLine("not on the screen: " + command);
			return;
		}
		Button button = target.GetComponent<Button>();
		if (words[0] == "enter") {
			target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		} else if (words[0] == "click" && button != null) {
			if (button.interactable) button.onClick();
		} else if (words[0] == "click" || words[0] == "hold") {
			Input.mousePosition = target.transform.position + new Vector3(Number(words, 3), Number(words, 4), 0);
			Input.mousePosition.z = 0;
			Input.pointerDown = true;
			Wait(Number(words, 2));
			Input.pointerDown = false;
		} else {
			Console.WriteLine("unknown command: " + command);
			return;
		}
		Wait(0);
	}
}
