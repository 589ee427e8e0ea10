/*
 * Plays races through GameTest.Race and Host commands and checks the race scene's timer, money,
 * panels, camera mode, steering settings, time scale and saved unlocks, plus the scene each button
 * loads. Helpers read the timer and money texts and the camera's mode. Each test starts from the
 * fresh menu and reaches the race by clicking Play, a level and SelectCar.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class RaceTests : GameTest {

	static string Money () {
		return Host.Find("Money").GetComponent<Text>().text;
	}

	static string Timer () {
		return Host.Find("Timer").GetComponent<Text>().text;
	}

	static string Camera () {
		return Object.FindObjectOfType<RCC_Camera>().mode;
	}

	[Fact]
	public void RaceStartsWithTheSavedCarSavedSoundWheelSteeringAndPlayResumed () {
		PlayerPrefs.SetInt("Sound", 0);
		Host.Start();
		// These are set after Start, so the race itself must switch back to wheel steering and
		// resume time.
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		Time.timeScale = 0;
		Race("Level1", "click Next");
		Assert.Equal("car2", Shown("car"));
		Assert.True(AudioListener.pause);
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("HUDPanel", Panels());
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsPlayedAndStopsWhilePaused () {
		Race();
		// The 3929 frames of this wait, about 65.5 s at 1/60 s each, read as 01:05.
		Run("wait 3928");
		Assert.Equal("01:05", Timer());
		// Pause makes timeScale 0, so deltaTime is 0 and the 600 frames add nothing.
		Run("click Pause", "wait 600");
		Assert.Equal("01:05", Timer());
	}

	[Fact]
	public void CarAboveTheScenesHeightSwitchesTheCameraToTheWheelView () {
		Race();
		// A height of 765 keeps the follow view, and 765.5 switches to the wheel view.
		Run("lift 765");
		Assert.Equal("Follow", Camera());
		Run("lift 765.5");
		Assert.Equal("Wheel", Camera());
	}

	[Fact]
	public void SceneSevenHasNoWheelHeight () {
		Race("Level5");
		// Next without a crash still loads scene 7 a frame later, and there even a height of 1000
		// keeps the follow view.
		Run("click Next", "wait 0", "lift 1000");
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal("Follow", Camera());
	}

	[Fact]
	public void PauseFreezesTimeUnderThePausePanelAndResumeUndoesIt () {
		Race();
		Run("click Pause");
		Assert.Equal("PausePanel", Panels());
		Assert.Equal(0, Time.timeScale);
		Run("click Resume");
		Assert.Equal("HUDPanel", Panels());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartHomeAndNextLoadTheirScenesWithTimeRunning () {
		Race("Level5");
		// Level5 races in scene 6: Restart reloads 6, Next moves to 7, and Next in 7 returns to
		// the menu.
		Run("crash", "click Restart", "wait 0");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Ad: ShowUnityAdmobHeyzap", Logged(() => Run("crash", "click Next", "wait 0")));
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Run("crash", "click Next");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		Race();
		Run("crash", "click Home");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ControlsSwapsWheelAndTiltSteering () {
		Race();
		Run("click Controls");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Run("click Controls");
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		// Restart starts the new race on wheel steering again, so one Controls click after it
		// gives tilt.
		Run("click Controls", "click Restart", "wait 0", "click Controls");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void CrashShowsTheFailedPanelWithNoMoneyAndAnAdAndFreezesTime () {
		Race();
		Run("wait 60");
		Assert.Contains("Ad: ShowUnityAdmobHeyzap", Logged(() => Run("crash")));
		Assert.Equal("FailedPanel", Panels());
		Assert.Equal("0", Money());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FinishPaysFiftyATimerUnitUnlocksBySceneAndShowsAnAd () {
		Race("Level2");
		Run("wait 5");
		Assert.Contains("Ad: ShowUnityAdmobHeyzap", Logged(() => Run("finish")));
		Assert.Equal("06", Money());
		Assert.Equal("CompletePanel", Panels());
		// Level2 races in scene 3, and finishing it saves 3 unlocked levels.
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FinishZoneAloneShowsCompleteAndOpensTheNextLevel () {
		Race();
		// Only the zone's side of the trigger fires, without the car's CheckCollision.
		Host.Find("Finish").SendMessage("OnTriggerEnter", Host.Find("car1").GetComponent<Collider>());
		Assert.Equal("CompletePanel", Panels());
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Run("click Home", "wait 0", "click Play");
		Assert.Equal(new[] { true, true, false, false, false, false }, OpenLevels());
	}

	[Fact]
	public void FinishZoneOnLevelFiveLeavesTheUnlockAsItWas () {
		PlayerPrefs.SetInt("UnlockedLevels", 5);
		Race("Level5");
		Host.Find("Finish").SendMessage("OnTriggerEnter", Host.Find("car1").GetComponent<Collider>());
		Assert.Equal("CompletePanel", Panels());
		// A saved 5 stays 5 after finishing scene 6.
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void BarrierTurnsBySixAFrameInSceneThree () {
		Race("Level2");
		Transform barrier = Host.Find("Barrier").transform;
		float angle = barrier.eulerAngles.x;
		Run("wait 9");
		// wait 9 runs ten frames, each turning the barrier by 6.
		Assert.Equal(angle + 60, barrier.eulerAngles.x);
	}
}
