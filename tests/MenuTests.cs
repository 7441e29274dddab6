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
