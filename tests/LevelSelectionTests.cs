using UnityEngine;
using Xunit;

public class LevelSelectionTests {

	[Fact]
	public void AnUnlockedLevelIsSavedAndSelectOpensItAgain () {
		Game.Boot(12);
		Game.Play("click Level1");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, Application.loadedLevel);
		Game.Play("load 12", "click Select");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ALockedLevelShowsTheMessageUntilItsButtonHidesIt () {
		Game.Boot(12);
		Game.Play("click Level2");
		Assert.True(Game.Shown("LevelLockedMessage"));
		Assert.Equal(12, Application.loadedLevel);
		Game.Play("click ok");
		Assert.False(Game.Shown("LevelLockedMessage"));
	}
}
