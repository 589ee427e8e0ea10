/*
 * Plays the menu scene through Host commands and checks what the buttons, the Escape key, the
 * level and car panels and the pulsing button leave in panels, saved prefs, audio pause, logs and
 * the loaded scene. Each test starts from GameTest's fresh menu with empty prefs. Where a test
 * saves a pref itself, it calls Host.Start again so that the rebuilt menu reads it on its first
 * frame. Logged captures the Debug.Log lines, which is where the ad, link and share calls are
 * written.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest {

	[Fact]
	public void SoundStartsOnAndFlipsListenerSavedValueAndIconTogether () {
		MenuGUI menu = Object.FindObjectOfType<MenuGUI>();
		Image icon = menu.soundButton.GetComponent<Image>();
		// Prefs start empty, so reading 1 here shows that the menu saved sound on during its first
		// frame.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Same(menu.soundOn, icon.sprite);

		Run("click Sound");
		Assert.True(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Same(menu.soundOff, icon.sprite);

		Run("click Sound");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Same(menu.soundOn, icon.sprite);
	}

	[Fact]
	public void MenuButtonsShowAndHideTheirPanelsAndYesQuits () {
		Run("click Exit");
		Assert.Equal("ExitPanel", Panels());
		Run("click No");
		Assert.Equal("MenuPanel", Panels());
		Run("click Play");
		Assert.Equal("LevelPanel", Panels());
		// SelectCarBack and SelectLevels both lead from the car panel back to the level panel.
		Run("click Level2", "click SelectCarBack");
		Assert.Equal("LevelPanel", Panels());
		Run("click Level2", "click SelectLevels");
		Assert.Equal("LevelPanel", Panels());
		Run("click Yes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void BackKeyStepsOnePanelBackAndLeavingTheMenuAsksForAnAd () {
		// Each Escape goes in its own Run because a released key lasts only one frame.
		Run("click Play", "click Level2", "key Escape");
		Assert.Equal("LevelPanel", Panels());
		Run("key Escape");
		Assert.Equal("MenuPanel", Panels());
		Assert.Contains("Ad: ShowUnityAdmobHeyzap", Logged(() => Run("key Escape")));
		Assert.Equal("ExitPanel", Panels());
		Run("key Escape");
		Assert.Equal("MenuPanel", Panels());
	}

	[Fact]
	public void EachLevelOpensTheCarPanelAndOddLevelsAskForAnInterstitial () {
		Run("click Play");
		for(int level = 1; level <= 6; level++)
		{
			string log = Logged(() => Run("click Level" + level));
			Assert.Equal(level, MenuGUI.levelNum);
			Assert.Equal("SelectCarPanel", Panels());
			// Levels 1, 3 and 5 log the interstitial, and levels 2, 4 and 6 do not.
			Assert.Equal(level % 2 == 1, log.Contains("Ad: ShowInterstitial"));
			Run("click SelectCarBack");
		}
	}

	[Fact]
	public void LevelPanelOpensAsManyLevelsAsSavedAndOneOnAFirstLaunch () {
		Run("click Play");
		Assert.Equal(new[] { true, false, false, false, false, false }, OpenLevels());

		PlayerPrefs.SetInt("UnlockedLevels", 3);
		// Rebuilding the menu is what makes UnlockLevels read the newly saved 3.
		Host.Start();
		Run("click Play");
		Assert.Equal(new[] { true, true, true, false, false, false }, OpenLevels());
	}

	[Fact]
	public void CarPreviewStepsThroughTheCarsAndHidesTheArrowsAtTheEnds () {
		string Preview () { return Shown("car") + " " + Shown("Previous") + Shown("Next"); }
		Run("click Play", "click Level1");
		Assert.Equal("car1 NextButton", Preview());
		for(int car = 2; car <= 5; car++)
		{
			Run("click Next");
			Assert.Equal("car" + car, Shown("car"));
		}
		// Next at the last car keeps car5 shown and hides the Next arrow.
		Run("click Next");
		Assert.Equal("car5 PreviousButton", Preview());
		for(int car = 4; car >= 1; car--)
		{
			Run("click Previous");
			Assert.Equal("car" + car, Shown("car"));
		}
		Run("click Previous");
		Assert.Equal("car1 NextButton", Preview());
	}

	[Fact]
	public void SelectCarSavesTheCarAndLoadsTheLevelsScene () {
		Run("click Play", "click Level3", "click Next", "click Next", "click SelectCar");
		// Two Next clicks from car1 show car3 and save 2, and Level3 loads scene 4.
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerCar"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LinksOpenTheStoreAndShareHandsTitleAndLinkToTheShareSheet () {
		string log = Logged(() => Run("click RateUs", "click MoreGames", "click Share"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", log);
		Assert.Matches("Share: .+ https://play.google.com/store/apps/details\\?id=", log);
	}

	[Fact]
	public void TopBannerHidesTheBannerAndShowsItAtTheTop () {
		Assert.Matches("Ad: HideBanner\\s+Ad: ShowBannerAtTop", Logged(Host.Start));
	}

	[Fact]
	public void PulsingButtonGrowsToMaxShrinksToMinAndIsResetWhenSwitchedOff () {
		Transform button = Host.Find("NoAdsButton").transform;
		// Sixty one-frame samples cover one second of scale at 1/60 s a frame.
		float[] scales = Enumerable.Range(0, 60).Select(i => { Run("wait 0"); return button.localScale.x; }).ToArray();
		int top = System.Array.IndexOf(scales, scales.Max());
		Assert.InRange(scales[top], 1.2f, 1.21f);
		Assert.True(scales[top + 1] < scales[top]);
		int bottom = System.Array.IndexOf(scales, scales.Skip(top).Min());
		Assert.InRange(scales[bottom], 0.99f, 1f);
		Assert.True(scales[bottom + 1] > scales[bottom]);

		button.gameObject.SetActive(false);
		// SetActive(false) sends OnDisable, and the scale is expected back at 1.
		Assert.Equal(1, button.localScale.x);
	}

	[Fact]
	public void SavedSoundOffShowsTheOffIconAndLevelSixLoadsNoScene () {
		PlayerPrefs.SetInt("Sound", 0);
		Host.Start();
		MenuGUI menu = Object.FindObjectOfType<MenuGUI>();
		Assert.Same(menu.soundOff, menu.soundButton.GetComponent<Image>().sprite);

		// Level6 leaves scene 1 loaded a frame after SelectCar, with only the loading panel shown.
		Run("click Play", "click Level6", "click SelectCar", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("LoadingPanel", Panels());
	}
}
