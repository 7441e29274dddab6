/*
 * Checks the splash and main-menu scenes: the splash must switch to scene 1 between 0.9 and 1.1
 * seconds, and the main menu must show a banner, open its two store pages, show and dismiss the
 * exit dialog, quit, and start scene 2.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void SplashOpensTheMainMenuAfterOneSecond () {
		Game.Boot(0);
		Game.Play("wait 0.9");
		Assert.Equal(0, Application.loadedLevel);
		Game.Play("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}
}

public class MainMenuTests {

	[Fact]
	public void TheMenuButtonsOpenTheirPagesTheExitDialogAndTheFirstLevel () {
		Game.Boot(1);
		Assert.Contains("ad: show banner", Game.Screen("load 1", "wait 0"));
		// Both pages end up in one record string, so each open is checked by substring.
		string pages = Game.Screen("click More", "click Rate");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", pages);
		Assert.Contains("open market://details?id=com.example.animaltransport", pages);
		Game.Play("click Exit");
		Assert.True(Game.Shown("exitDailog"));
		// Choosing "no" only hides the dialog.
		Game.Play("click no");
		Assert.False(Game.Shown("exitDailog"));
		Game.Play("click Exit");
		Assert.Contains("quit", Game.Screen("click yes"));
		Game.Play("click Play");
		Assert.Equal(2, Application.loadedLevel);
	}
}
