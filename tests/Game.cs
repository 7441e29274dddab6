using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would, with fresh prefs and time.
public static class Game {

	public static void Boot (int scene, RuntimePlatform platform = RuntimePlatform.Android) {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Host.Start(platform, scene);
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

	public static bool Shown (string name) {
		return GameObject.Find(name) != null;
	}
}
