using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests {

	static string Shows (string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	[Fact]
	public void TheTimerCountsDownFrom150ToTheTimeUpDialog () {
		Game.Boot(2);
		Game.Play("wait 1");
		Assert.Equal("149", Shows("TimerText"));
		Game.Play("wait 148");
		Assert.False(Game.Shown("GameOverDialoge"));
		Game.Play("wait 1.1");
		Assert.True(Game.Shown("GameOverDialoge"));
		Assert.Equal("time-up", GameObject.Find("GameOverImage").GetComponent<Image>().sprite.name);
		Assert.Equal("150 Sec", Shows("Time"));
	}
}
