using System.Text.RegularExpressions;
using EVP;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The gameplay scene (scene 3): gamecntroler, timeManager, the pedestrian and the anti-roll bar.</summary>
public class GameplayTests : Game
{
	/// <summary>Loads the gameplay scene with that level and car saved, as the level button and car selection leave them.</summary>
	static void Level (int level, int car = 0, int unlocked = 9)
	{
		// Level holds the highest unlocked level, levelConditions the one to play.
		PlayerPrefs.SetInt ("Level", unlocked);
		PlayerPrefs.SetInt ("levelConditions", level);
		GameManager.instance.carsno = car;
		// Loads at once rather than at the end of a frame; the 6 frames after it let every Start
		// run.
		Engine.Load (3);
		Play ("wait 0.1");
	}

	static GameObject Car => Host.Find ("gamecontroller").GetComponent<gamecntroler> ().Main_player;
	static VehicleCameraController Camera => Get<VehicleCameraController> ("rccmaincamera");

	/// <summary>The level stands still behind that dialog, or runs again: HUD, car body, audio and time.</summary>
	static void AssertStopped (string dialog, bool stopped = true)
	{
		Assert.Equal (stopped, Shown (dialog));
		Assert.Equal (!stopped, Shown ("pausebtn"));
		Assert.Equal (stopped, Car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (stopped, AudioListener.pause);
		// Stopped means time scale 0, running means 1.
		Assert.Equal (stopped ? 0 : 1, Time.timeScale);
	}

	[Theory]
	[InlineData (1, 0, "1", 0, -589.01f)]
	[InlineData (7, 2, "8", 7, -444.23f)]
	[InlineData (8, 1, "7", 6, -444.23f)]
	public void LevelStartPlacesTheChosenCarForTheLevel (int level, int car, string label, int data, float triggerZ)
	{
		Level (level, car);
		Assert.Same (Host.Find ("Mainplayer" + car), Car);
		Assert.True (Car.activeSelf);
		Assert.False (Car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (new Vector3 (-0.47f, -14.85f, -2.28f), Car.transform.position);
		Assert.Equal (180, Car.transform.rotation.eulerAngles.y);
		Assert.Same (Car.transform, Camera.target);
		Assert.Equal ((6f, 3f), (Camera.smoothFollowSettings.distance, Camera.smoothFollowSettings.height));
		Assert.Equal (label, Get<Text> ("leveltext").text);
		for (int i = 0; i < 9; i++)
			Assert.Equal (i == data, Shown ("levelsdata" + i));
		Assert.Equal (triggerZ, Host.Find ("trigringobj").transform.position.z);
	}

	[Fact]
	public void LayoutButtonSwapsWheelAndLeftRightButtonsAndIgnoresLayoutTwo ()
	{
		Level (1);
		Play ("click btnchoseoptn");
		Assert.Equal (1, GameManager.instance.setingchose);
		Assert.True (Shown ("steeringoptn") && Shown ("btntouch"));
		Assert.False (Shown ("leftbtn") || Shown ("rightbtn"));
		Play ("click btnchoseoptn");
		Assert.Equal (0, GameManager.instance.setingchose);
		Assert.True (Shown ("leftbtn") && Shown ("rightbtn"));
		Assert.False (Shown ("steeringoptn") || Shown ("btntouch"));
		// Layout 2 is left alone, and its left button stays shown.
		GameManager.instance.setingchose = 2;
		Play ("click btnchoseoptn");
		Assert.Equal (2, GameManager.instance.setingchose);
		Assert.True (Shown ("leftbtn"));
	}

	[Theory]
	[InlineData ("steering", 1)]
	[InlineData ("slider", 0)]
	[InlineData ("butons", 2)]
	public void LayoutChoiceResumesAndIsStored (string layout, int stored)
	{
		Level (1);
		Play ("click btnpause", "click " + layout);
		Assert.Equal (stored, GameManager.instance.setingchose);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("pausedialog"));
	}

	[Theory]
	[InlineData (1, "steeringoptn", "leftbtn")]
	[InlineData (0, "leftbtn", "steeringoptn")]
	public void HudHidesAndComesBackWithTheStoredLayout (int layout, string shown, string hidden)
	{
		Level (1);
		GameManager.instance.setingchose = layout;
		// ScaleChangetoZero hides the HUD; ScaleChangetoOne brings back the part of it that
		// matches setingchose.
		Play ("click ScaleChangetoZero");
		Assert.False (Shown ("pausebtn") || Shown ("timerdialog") || Shown ("camobjis") || Shown ("geardriveoptn"));
		Play ("click ScaleChangetoOne");
		Assert.True (Shown ("pausebtn") && Shown ("timerdialog") && Shown ("camobjis") && Shown (shown));
		Assert.False (Shown (hidden));
	}

	[Fact]
	public void GearSliderCameraAndFollowViewToggle ()
	{
		Level (1);
		// The slider is set directly; the frames after it let the scripts' Update react to the new
		// value.
		Play ("set slidervalget value 0.5", "wait 0.1");
		Assert.True (Shown ("brakebtn"));
		Assert.False (Shown ("racebtn"));
		Play ("set slidervalget value 0", "wait 0.1");
		Assert.True (Shown ("racebtn"));
		Assert.False (Shown ("brakebtn"));
		Play ("click camera");
		Assert.False (Shown ("camobjis"));
		Play ("click camera");
		Assert.True (Shown ("camobjis"));
		// camposition steps through three follow views: after two clicks distance 5 and height 12,
		// after the third back to 6 and 3.
		Play ("click camposition", "click camposition");
		Assert.Equal ((5f, 12f), (Camera.smoothFollowSettings.distance, Camera.smoothFollowSettings.height));
		Play ("click camposition");
		Assert.Equal ((6f, 3f), (Camera.smoothFollowSettings.distance, Camera.smoothFollowSettings.height));
	}

	[Fact]
	public void PauseActsOnceAndResumeUndoesIt ()
	{
		Level (1);
		// Two pause clicks give only one full-screen ad.
		Assert.Single (Regex.Matches (Printed ("click btnpause", "click btnpause"), "full-screen ad"));
		AssertStopped ("pausedialog");
		Play ("click resume_game");
		AssertStopped ("pausedialog", false);
	}

	[Fact]
	public void NextReplayAndMainMenuLoadTheirScenes ()
	{
		Level (4);
		Play ("click next_level");
		// next_level from level 4 opens level selection (scene 2) with level 5 saved.
		Assert.Equal ((2, 5), (Engine.sceneIndex, PlayerPrefs.GetInt ("levelConditions")));
		Level (4);
		// Replay reloads scene 3 with the same level; the wait lets its Start set the label.
		Play ("click replay_game", "wait 0.1");
		Assert.Equal ((3, 4, "4"), (Engine.sceneIndex, PlayerPrefs.GetInt ("levelConditions"), Get<Text> ("leveltext").text));
		Play ("click btnpause", "click btnmainmenu");
		// Leaving through the main menu puts the time scale back to 1.
		Assert.Equal (("Main_Menu", 1f), (Engine.sceneName, Time.timeScale));
	}

	[Fact]
	public void SkipLevelNeedsAnAd ()
	{
		Level (4, unlocked: 4);
		Advertisement.loaded = false;
		// With no ad ready, skip_level changes neither the scene nor any pref.
		Play ("click skip_level");
		Assert.Equal ((3, 4, 4), (Engine.sceneIndex, PlayerPrefs.GetInt ("levelConditions"), PlayerPrefs.GetInt ("Level")));
		Advertisement.loaded = true;
		Play ("click skip_level", "wait 0.1");
		Assert.Equal ((5, 5, "5"), (PlayerPrefs.GetInt ("levelConditions"), PlayerPrefs.GetInt ("Level"), Get<Text> ("leveltext").text));
	}

	[Theory]
	[InlineData (5, 5, 6)]
	[InlineData (5, 3, 5)]
	[InlineData (0, 0, 0)]
	[InlineData (77, 77, 77)]
	public void OnlyFinishingTheHighestUnlockedLevelUnlocksTheNext (int unlocked, int played, int after)
	{
		Level (played, unlocked: unlocked);
		Play ("click skip_level");
		Assert.Equal (after, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void TimerLowersStarsAndEndsTheLevelPastTwoHundredSeconds ()
	{
		Level (1);
		var clock = Host.Find ("timemangerobj").GetComponent<timeManager> ();
		int[] stars = new int[4];
		for (int second = 1; second <= 4; second++) {
			// Level already played 6 frames, and each loop plays 1794 then 6 more, so stars are
			// read at 1800, 3600, 5400 and 7200 frames; the loop ends at 7206 frames, 120.1 s.
			Play ("wait 29.9");
			stars[second - 1] = clock.star;
			Play ("wait 0.1");
		}
		Assert.Equal (new[] { 3, 2, 1, 0 }, stars);
		Assert.Equal ("02:00", Get<Text> ("timer").text);
		// 4782 more frames reach 11988, 199.8 s, with the level still running; 18 more reach
		// 12006, 200.1 s, past the limit.
		Play ("wait 79.7");
		Assert.True (Shown ("pausebtn"));
		Play ("wait 0.3");
		AssertStopped ("timeoverdialog");
	}

	[Fact]
	public void ButtonsLayoutComesBackAfterPauseAndResume ()
	{
		Level (1);
		Play ("click btnpause", "click butons", "click btnpause", "click resume_game");
		Assert.True (Shown ("leftbtn") && Shown ("rightbtn"));
		// The buttons must be scaled back up as well as made active.
		Assert.NotEqual (Vector3.zero, Host.Find ("leftbtn").transform.localScale);
	}

	[Fact]
	public void PausedGameStopsTheClock ()
	{
		Level (1);
		// While paused the time scale is 0, so frames add no game time and LevelTime must not
		// change.
		Play ("wait 2", "click btnpause");
		var time = Get<timeManager> ("timemangerobj").LevelTime;
		Play ("wait 5");
		Assert.Equal (time, Get<timeManager> ("timemangerobj").LevelTime);
	}

	[Fact]
	public void PedestrianWalksAtThrottleLessBrakeAndTurnsTowardItsWaypoint ()
	{
		Level (1);
		var animator = Get<Animator> ("pedestrian");
		Assert.Equal (RigidbodyConstraints.FreezeRotation, Get<Rigidbody> ("pedestrian").constraints);
		// At rest, with the waypoint object and the pedestrian both at the origin, steering is 0,
		// throttle 1 and brake 0; the test expects Speed 1 and Direction 0.
		Assert.Equal ((1f, 0f), (animator.GetFloat ("Speed"), animator.GetFloat ("Direction")));
		// Speed 1 of maxSpeed 2 gives throttle 0.5; the waypoint at (-1,0,1) lies 45 degrees to
		// the left, which is full lock -1, and the test expects Direction -45.
		Play ("set pedestrian velocity 0,0,1", "set waypoint position -1,0,1", "wait 0.1");
		Assert.Equal ((0.5f, -45f), (animator.GetFloat ("Speed"), animator.GetFloat ("Direction")));
		// Speed 3 gives throttle 0 and brake 0.5, and Speed is expected at 0; the same magnitude
		// moving sideways below is expected to give 0 as well.
		Play ("set pedestrian velocity 0,0,3", "wait 0.1");
		Assert.Equal (0, animator.GetFloat ("Speed"));
		Play ("set pedestrian velocity -3,0,0", "wait 0.1");
		Assert.Equal (0, animator.GetFloat ("Speed"));
	}

	[Fact]
	public void AntiRollBarPushesTheWheelsApartByTheirCompressionDifference ()
	{
		Level (1);
		var bar = Car.GetComponent<TSAntiRollBar> ();
		// Compression 0.3 against 0.1, a difference of 0.2, is expected to give plus and minus
		// 1200 to two decimals, and equal compression no force; these wheel objects are car 0's,
		// the first made under those names.
		Play ("set wheel1 compression 0.3", "set wheel2 compression 0.1", "wait 0.1");
		Assert.Equal (1200, bar.wheel1.AntiRollBarForce, 2);
		Assert.Equal (-1200, bar.wheel2.AntiRollBarForce, 2);
		Play ("set wheel2 compression 0.3", "wait 0.1");
		Assert.Equal (0, bar.wheel1.AntiRollBarForce);
	}
}
