/*
 * Checks the level-selection scene (scene 12) by running scripted input through Game.Play and
 * asserting on saved PlayerPrefs, the loaded scene index and which objects are shown. Each test
 * boots at scene 12, and state written afterwards only takes effect once the scene is reloaded
 * with "load 12".
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests {

	[Fact]
	public void AnUnlockedLevelIsSavedAndSelectOpensItAgain () {
		Game.Boot(12);
		Game.Play("click Level1");
		// Choosing the unlocked first level stores 2 under "level" and opens scene 2 right away.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, Application.loadedLevel);
		// After a reload, Select must reopen the stored level 2.
		Game.Play("load 12", "click Select");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ALockedLevelShowsTheMessageUntilItsButtonHidesIt () {
		Game.Boot(12);
		Game.Play("click Level2");
		Assert.True(Game.Shown("LevelLockedMessage"));
		// A locked level keeps scene 12 loaded.
		Assert.Equal(12, Application.loadedLevel);
		Game.Play("click ok");
		Assert.False(Game.Shown("LevelLockedMessage"));
	}

	[Fact]
	public void LocksScreensAndBack () {
		Game.Boot(12);
		PlayerPrefs.SetInt("levels", 3);
		// With "levels" at 3, the reloaded screen hides Lock3 but keeps Lock4.
		Game.Play("load 12", "wait 0");
		Assert.False(Game.Shown("Lock3"));
		Assert.True(Game.Shown("Lock4"));
		Game.Play("click Right");
		Assert.True(Game.Shown("Screen2"));
		Assert.False(Game.Shown("Screen1"));
		Game.Play("click Left");
		Assert.True(Game.Shown("Screen1"));
		Assert.False(Game.Shown("Screen2"));
		Game.Play("click Back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SelectLevelShowsLoadingAndOpensScene3 () {
		Game.Boot(12);
		// Game.Screen returns a text record of what happened, so the Loading screen is checked by
		// substring.
		Assert.Contains("shown Loading", Game.Screen("click SelectLevel"));
		Assert.Equal(3, Application.loadedLevel);
	}
}
