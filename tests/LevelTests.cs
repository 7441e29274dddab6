/*
 * Drives the gameplay scenes (2, 3 and 11) through scripted input and checks animal loading, truck
 * controls on two platforms, parking wins and scoring, the crash and last-level dialogs, pausing,
 * and background objects. Part and Parent look up objects by name with GameObject.Find, so each
 * name must exist in the loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	/// <summary>
	/// Returns the named object's component of type T; if no object has that name, Find returns
	/// null and this throws NullReferenceException.
	/// </summary>
	static T Part<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Returns null when the named object sits at the hierarchy root, which the odd-level test uses
	/// to see that animals have been unparented.
	/// </summary>
	static Transform Parent (string name) {
		return GameObject.Find(name).transform.parent;
	}

	[Fact]
	public void TheJoystickWalksEachAnimalOntoTheTruck () {
		Game.Boot(2);
		Game.Play("hold joystick 1 0 3");
		Assert.True(Part<Animation>("animal1").IsPlaying("idle"));
		Assert.Equal(-16, GameObject.Find("animal1").transform.position.z);
		Game.Play("hold joystick 3 0 60");
		// Being parented to back_body means animal1 rides the truck; target2 then appears while
		// the controls stay hidden.
		Assert.Equal("back_body", Parent("animal1").name);
		Assert.True(Game.Shown("target2"));
		Assert.False(Game.Shown("controls"));
	}

	[Fact]
	public void OnAnOddLevelTheAnimalsWalkOffAndTheWinFollows () {
		Game.Boot(3);
		string heard = Game.Screen("hold joystick 6 0 60");
		Assert.Null(Parent("animal1"));
		Assert.Null(Parent("animal2"));
		// Precision 0 rounds to whole numbers, so a z of -14.4 passes and -14.6 fails.
		Assert.Equal(-14, GameObject.Find("animal2").transform.position.z, 0);
		Assert.False(Game.Shown("GameOverDialoge"));
		// The two records are joined so the count below covers the walk-off and the two-second
		// wait.
		heard += Game.Screen("wait 2");
		Assert.True(Game.Shown("GameOverDialoge"));
		// Split gives one more part than there are matches, so 2 parts means "sound completed" was
		// heard exactly once.
		Assert.Equal(2, heard.Split("sound completed").Length);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android)]
	[InlineData(RuntimePlatform.WindowsEditor)]
	public void GasGearAndBreakDriveTheWheels (RuntimePlatform platform) {
		// The same control expectations must hold on Android and in the Windows editor.
		Game.Boot(2, platform);
		Game.Play("hold joystick 6 0 60");
		Assert.True(Game.Shown("controls"));
		Assert.False(Game.Shown("joystick"));
		Game.Press("Gas");
		Assert.Equal(18, Part<WheelCollider>("wheel0").motorTorque);
		Assert.Equal(18, Part<WheelCollider>("wheel5").motorTorque);
		Assert.True(Part<CarController>("Truck_front").carIdle_audio.pitch > 1);
		Game.Release();
		Game.Play("click gear");
		Game.Press("Gas");
		// After the gear is toggled, Gas drives the wheels with negative torque.
		Assert.Equal(-18, Part<WheelCollider>("wheel2").motorTorque);
		Input.mousePosition = new Vector3(400, 300, 0);
		Game.Release();
		Game.Press("Break");
		Assert.Equal(0.12f, Part<WheelCollider>("wheel3").brakeTorque);
		Assert.Equal(0.12f, Part<WheelCollider>("wheel5").brakeTorque);
		// Braking sets brake torque on the wheels and zeroes motor torque.
		Assert.Equal(0, Part<WheelCollider>("wheel0").motorTorque);
		Game.Release();
		Part<CarController>("Truck_front").steer = 20;
		Game.Play("wait 0");
		Assert.Equal(20, Part<WheelCollider>("wheel1").steerAngle);
		// Precision 2 accepts any disk forward.x that rounds to 0.34.
		Assert.Equal(0.34f, GameObject.Find("disk1").transform.forward.x, 2);
	}

	[Fact]
	public void ParkingWinsScoresAndUnlocksTheNextLevel () {
		Game.Boot(2);
		// The win dialog must not be up after 14.9 seconds in the parking area; 0.2 seconds later
		// the results are filled in.
		string heard = Game.Screen("wait 2", "enter back_body parking", "wait 14.9");
		Assert.Equal(2, heard.Split("sound completed").Length);
		Assert.False(Game.Shown("controls"));
		Assert.False(Game.Shown("GameOverDialoge"));
		Game.Play("wait 0.2");
		Assert.Equal("2 Sec", Part<Text>("Time").text);
		Assert.Equal("1000", Part<Text>("Score").text);
		// Winning level 2 raises the stored "levels" count to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Game.Play("click Pause");
		// Once the game is over, Pause does not open its dialog.
		Assert.False(Game.Shown("PauseDialoge"));
		Game.Play("click Restart", "wait 0", "enter back_body parking", "wait 15.1");
		// A second win on the restarted level shows a score of 2000.
		Assert.Equal("2000", Part<Text>("Score").text);
		Game.Play("click Next");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheLastLevelHasNoNextAndACrashShowsTheCrashedImage () {
		// Scene 11 is the last level, so its win dialog must not offer Next.
		Game.Boot(11);
		Game.Play("enter back_body parking", "wait 15.1");
		Assert.True(Game.Shown("GameOverDialoge"));
		Assert.False(Game.Shown("Next"));
		Game.Play("load 2", "wait 0");
		// SendMessage calls GameOverMessage with the argument 3 on the camera's components.
		GameObject.Find("Main Camera").SendMessage("GameOverMessage", 3);
		Assert.Equal("car-crashed", Part<Image>("GameOverImage").sprite.name);
		Assert.False(Game.Shown("Next"));
	}

	[Fact]
	public void PauseResumeRestartAndMenu () {
		Game.Boot(2);
		Game.Play("wait 1", "click Pause");
		Assert.True(Game.Shown("PauseDialoge"));
		Assert.False(Game.Shown("GameControls"));
		float paused = Time.timeSinceLevelLoad;
		Game.Play("wait 1");
		// Time.timeSinceLevelLoad must not advance while paused.
		Assert.Equal(paused, Time.timeSinceLevelLoad);
		Game.Play("click Resume");
		Assert.True(Game.Shown("GameControls"));
		Game.Play("wait 1", "click Pause", "click Restart");
		Assert.Equal(2, Application.loadedLevel);
		// Restart reloads scene 2, so the level time starts again at 0.
		Assert.Equal(0, Time.timeSinceLevelLoad);
		Game.Play("wait 0", "click Pause", "click Menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheWorldAroundTheTruck () {
		Game.Boot(2);
		Assert.False(Game.Shown("Bus"));
		Assert.True(Game.Shown("Truck_front"));
		Game.Play("wait 3");
		// The traffic target moves from waypoint2 to waypoint1 as time passes.
		Assert.Equal("waypoint2", Part<Traffic>("traffic").temp.name);
		Game.Play("wait 4.5");
		Assert.Equal("waypoint1", Part<Traffic>("traffic").temp.name);
		Assert.InRange(GameObject.Find("windmill").transform.forward.x, 0.1f, 1);
		Assert.InRange(GameObject.Find("sign").transform.forward.z, -1, -0.9f);
		Assert.Equal(new Vector3(0, -0.5f, 0), Part<Rigidbody>("trailer").centerOfMass);
	}
}
