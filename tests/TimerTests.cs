/*
 * Tests the scene-2 countdown and its Timer component, and the Utils screen-scaling and back-key
 * helpers.
 */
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
		// The display counts down from 150, so one second in it reads 149.
		Assert.Equal("149", Shows("TimerText"));
		Game.Play("wait 148");
		Assert.False(Game.Shown("GameOverDialoge"));
		// 149 seconds in, the dialog is still hidden; at 150.1 seconds the time-up image and "150
		// Sec" appear.
		Game.Play("wait 1.1");
		Assert.True(Game.Shown("GameOverDialoge"));
		Assert.Equal("time-up", GameObject.Find("GameOverImage").GetComponent<Image>().sprite.name);
		Assert.Equal("150 Sec", Shows("Time"));
	}

	[Fact]
	public void APausedSpanIsLeftOutAndShiftsPastTheBoundsReset () {
		Game.Boot(2);
		Timer timer = GameObject.Find("Timer").GetComponent<Timer>();
		Game.Play("wait 3");
		float before = timer.GetElapsedSeconds();
		timer.pause();
		Game.Play("wait 5");
		timer.resume();
		// The five paused seconds are excluded from the elapsed time.
		Assert.Equal(before, timer.GetElapsedSeconds(), 2);
		timer.Increment(1);
		// Increment(1) lowers elapsed by one second; Increment(100) would push it below zero, and
		// it is held at 0 instead.
		Assert.Equal(before - 1, timer.GetElapsedSeconds(), 2);
		timer.Increment(100);
		Assert.Equal(0, timer.GetElapsedSeconds());
		Game.Play("wait 1");
		timer.Decrement(100);
		// Decrement(100) also leaves elapsed at 0.
		Assert.Equal(0, timer.GetElapsedSeconds());
	}
}

public class UtilsTests {

	[Fact]
	public void LayoutValuesScaleToTheScreenAndEscapeIsTheBackKey () {
		Screen.width = 1920;
		// At a width of 1920, both helpers map 400 to 960, which is half the screen.
		Assert.Equal(960, Utils.percX(400), 3);
		Assert.Equal(960, Utils.getX(400), 3);
		Screen.width = 800;
		Input.keyDown = KeyCode.Escape;
		// Escape counts as the back key, and no key does not.
		Assert.True(new Utils().isBackKeyPressed());
		Input.keyDown = KeyCode.None;
		Assert.False(new Utils().isBackKeyPressed());
	}
}
