/*
 * Tests drive the main menu and the level selection scene with scripted Play steps (waits, clicks,
 * key presses) and then check what is shown, the time scale, the audio pause, the saved prefs and
 * the scene index. Open reaches scene 2 by going through scene 0's buttons, and Menu also waits
 * out the loading screen. Tests that skip both start wherever the run starts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu (levelsel, scene 0) and the level selection screen (LoadingController, scene 2).</summary>
public class MenuTests : Game
{
	/// <summary>
	/// For scene 2 this waits out the loading screen, clicks play and then nextlevel. Any other
	/// value changes nothing, so scene 0 cases begin at the starting scene.
	/// </summary>
	static void Open (int scene)
	{
		if (scene == 2)
			Play ("wait 3.6", "click btnplay", "click nextlevel");
	}

	/// <summary>
	/// The 3.6 second wait lies just past the point where the loading screen hides, which falls
	/// between 3.4 and 3.6 seconds according to the loading screen test.
	/// </summary>
	static void Menu (int scene)
	{
		Open (scene);
		Play ("wait 3.6");
	}

	[Theory]
	[InlineData (0)]
	[InlineData (2)]
	public void LoadingScreenSpinsForThreeAndAHalfSecondsThenShowsTheMenu (int scene)
	{
		Open (scene);
		Play ("wait 3.4");
		Assert.True (Shown ("loadinitems"));
		Assert.False (Shown ("menuitems"));
		// At 3.4 seconds the two spinners have turned to 170 and 190 degrees, compared to one
		// decimal place.
		Assert.Equal (170, Host.Find ("rotate1").transform.rotation.eulerAngles.z, 1);
		Assert.Equal (190, Host.Find ("rotate2").transform.rotation.eulerAngles.z, 1);
		Play ("wait 0.2");
		Assert.False (Shown ("loadinitems"));
		Assert.True (Shown ("camera2"));
		Assert.True (Shown ("menuitems"));
		Assert.True (Get<Button> ("playbnis1").interactable);
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (3, 3)]
	public void SavedLevelHidesOneLockPerUnlockedLevel (int saved, int unlocked)
	{
		// A saved 0 is read back as 1, so the first level counts as unlocked, while a saved 3
		// stays 3.
		Engine.prefs["Level"] = saved;
		Play ("wait 0.1");
		Assert.Equal (unlocked, PlayerPrefs.GetInt ("Level"));
		var locks = Host.Find ("LevelSelectionObject").GetComponent<levelSelectionis> ().locksimg;
		// Exactly as many locks are hidden as levels unlocked, and the lock at the next index is
		// still shown.
		Assert.Equal (unlocked, locks.Count (l => !l.activeSelf));
		Assert.True (locks[unlocked].activeSelf);
	}

	[Fact]
	public void EscapeOpensTheExitDialogAgainAfterCancelAndQuitEndsTheRun ()
	{
		Play ("wait 3.6");
		// The banner is hidden first so that the printed output of Escape can show the dialog
		// bringing it back.
		AdsManager.Instance.hideBanner ();
		Assert.Contains ("banner shown", Printed ("key Escape"));
		Assert.True (Shown ("exitdialog"));
		Assert.False (Shown ("menuitems"));
		// While the dialog is open, both audio and time are paused, and Cancel restores both.
		Assert.True (AudioListener.pause);
		Assert.Equal (0, Time.timeScale);
		Play ("click CancelExit");
		Assert.False (Shown ("exitdialog"));
		Assert.True (Shown ("menuitems"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Play ("key Escape");
		Assert.True (Shown ("exitdialog"));
		Play ("click QuitGame");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LevelSelectionEscapeOpensTheExitDialogAgainAfterCancel ()
	{
		Menu (2);
		Play ("key Escape");
		Assert.True (Shown ("exitdialog"));
		Play ("click CancelExit");
		Assert.False (Shown ("exitdialog"));
		Assert.Equal (1, Time.timeScale);
		Play ("key Escape");
		Assert.True (Shown ("exitdialog"));
	}

	[Theory]
	[InlineData (0)]
	[InlineData (2)]
	public void SoundTogglesAudioAndItsSprite (int scene)
	{
		Menu (scene);
		Play ("click ToggleSound");
		Assert.True (AudioListener.pause);
		Assert.Equal ("soundclose", Get<Image> ("soundbtnis").overrideSprite.name);
		Play ("click ToggleSound");
		Assert.False (AudioListener.pause);
		Assert.Equal ("soundopn", Get<Image> ("soundbtnis").overrideSprite.name);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (2)]
	public void LevelPagesAndSettingsOpenAndBringTheMenuBack (int scene)
	{
		Menu (scene);
		Play ("click previousbtnis", "wait 0.1");
		Assert.True (Shown ("firstlvl8") && Shown ("nextlvlsare") && Shown ("backbtnis"));
		Assert.False (Shown ("menuitems"));
		// On the level pages, Escape does not open the exit dialog.
		Play ("key Escape");
		Assert.False (Shown ("exitdialog"));
		Play ("click nextbtnis", "wait 0.1");
		Assert.True (Shown ("secondlvl16") && Shown ("previoulvlare"));
		Assert.False (Shown ("firstlvl8") || Shown ("nextlvlsare"));
		// After this click the menu is still hidden at 1.4 seconds and shown 0.2 seconds later.
		Play ("click backbtnmainmenu", "wait 1.4");
		Assert.False (Shown ("menuitems") || Shown ("secondlvl16"));
		Play ("wait 0.2");
		Assert.True (Shown ("menuitems"));
		Play ("key Escape");
		Assert.True (Shown ("exitdialog"));
		Play ("click CancelExit", "click settingactive");
		Assert.True (Shown ("settingpanalactive"));
		Play ("click backsettingbtn");
		Assert.False (Shown ("settingpanalactive"));
		Assert.True (Shown ("menuitems"));
		Play ("key Escape");
		Assert.True (Shown ("exitdialog"));
		Play ("click CancelExit", "click settingactive", "click back1settingbtn1", "wait 1.1");
		Assert.False (Shown ("settingpanalactive"));
		// After 1.1 seconds the menu is back at unit scale.
		Assert.Equal (new Vector3 (1, 1, 1), Host.Find ("menuitems").transform.localScale);
		Play ("key Escape");
		Assert.True (Shown ("exitdialog"));
	}

	[Theory]
	[InlineData (0)]
	[InlineData (2)]
	public void PlayShowsAnInterstitialAndLoadsCarSelection (int scene)
	{
		Menu (scene);
		// Play prints an interstitial and loads scene 1.
		Assert.Contains ("interstitial", Printed ("click btnplay"));
		Assert.Equal (1, Engine.sceneIndex);
	}

	[Theory]
	[InlineData (0, "btnrate moregame")]
	[InlineData (2, "btnrate moregame MOPmain Driftinggame sportscarparking OpenFacebookPageLink")]
	public void LinksOpenTheirAddresses (int scene, string links)
	{
		Menu (scene);
		var names = links.Split (' ');
		// Each click must print its own https address, and counting distinct values catches two
		// buttons that open the same one. With "btnrate moregame", two different addresses are
		// needed.
		var opened = Regex.Matches (Printed (names.Select (name => "click " + name).ToArray ()), "open https://\\S+");
		Assert.Equal (names.Length, opened.Select (m => m.Value).Distinct ().Count ());
	}

	[Fact]
	public void AnUnlockedLevelStartsGameplayWithItALockedOneDoesNothing ()
	{
		// On a fresh run level 2 is locked, so the scene index stays 0. Level 1 loads scene 3,
		// which shows "1" and levelsdata0.
		Play ("wait 3.6", "click levelbtn 2");
		Assert.Equal (0, Engine.sceneIndex);
		Play ("click levelbtn 1", "wait 0.1");
		Assert.Equal (3, Engine.sceneIndex);
		Assert.Equal ("1", Get<Text> ("leveltext").text);
		Assert.True (Shown ("levelsdata0"));
	}
}
