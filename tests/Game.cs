using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would, with fresh prefs and time.
public static class Game {

	public static void Boot (int scene, RuntimePlatform platform = RuntimePlatform.Android) {
		PlayerPrefs.DeleteAll();
		Input.pointerDown = false;
		Time.timeScale = 1;
		Host.Start(platform, scene);
		Play("wait 0");
	}

	public static void Play (params string[] commands) {
		foreach (string command in commands) Host.Run(command);
	}

	// What the screen printed while the commands ran.
	public static string Screen (params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		try {
			Play(commands);
		} finally {
			Console.SetOut(console);
		}
		return screen.ToString();
	}

	// The finger put down on name and kept there.
	public static void Press (string name) {
		Input.mousePosition = GameObject.Find(name).transform.position;
		Input.pointerDown = true;
		Play("wait 0.5");
	}

	public static void Release () {
		Input.pointerDown = false;
		Play("wait 0");
	}

	public static bool Shown (string name) {
		return GameObject.Find(name) != null;
	}
}
