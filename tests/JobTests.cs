// One test a job of the game, driven through the example's levels and typed commands.
using UnityEngine;
using Xunit;
using static Play;

public class JobTests
{
	[Fact]
	public void FirstRunDefaults_SetTheControlAndSoundOptions()
	{
		// With no options, a tenth of a second of play must be enough for the first-run defaults
		// to appear in the preferences.
		var prefs = new Play().Do("wait 0.1", "prefs");
		Assert.Contains("_kSteerOption = 12", prefs);
		Assert.Contains("_kThrottleOption = 22", prefs);
		Assert.Contains("_kAllSoundsOption = 1", prefs);
	}

	/// <summary>
	/// Each row pairs a platform with the expected _kUseMobileControls and _kIsPlayerAndroid: both
	/// phones count as mobile, and only Android counts as Android.
	/// </summary>
	[Theory]
	[InlineData("WindowsPlayer", 0, 0)]
	[InlineData("IPhonePlayer", 1, 0)]
	[InlineData("Android", 1, 1)]
	public void Splash_RecordsThePlatformPlaysTheMovieAndLoadsLevel1(string platform, int mobile, int android)
	{
		var play = new Play("--platform " + platform);
		// No movie by 0.8 s but one by 0.9 s, together with the load of level 1, places the
		// movie's start between those two times.
		Assert.DoesNotContain("PlayFullScreenMovie", play.Do("wait 0.8"));
		var shown = play.Do("wait 0.1", "prefs");
		Assert.Contains("PlayFullScreenMovie dormetor_advert1.mp4 CancelOnInput AspectFit", shown);
		Assert.Contains("Loaded level 1", shown);
		Assert.Contains("_kUseMobileControls = " + mobile, shown);
		Assert.Contains("_kIsPlayerAndroid = " + android, shown);
		foreach (var key in new[] { "_kuseiAD", "_kAdmobIphoneIsVisible", "_kiAdIsVisible" }) Assert.Contains(key + " = 0", shown);
		// These flags are static, so they are read straight from TouchScreenKeyboard after the
		// splash has run; all four must be off.
		Assert.False(TouchScreenKeyboard.autorotateToPortrait || TouchScreenKeyboard.autorotateToPortraitUpsideDown
			|| TouchScreenKeyboard.autorotateToLandscapeLeft || TouchScreenKeyboard.autorotateToLandscapeRight);
	}

	[Fact]
	public void LoadingScreen_ResetsTheIpodOptionAndLoadsLevel2After3Seconds()
	{
		var play = new Play("--level 1");
		// Not loaded at 2.9 s but loaded at 3.1 s brackets the 3 s delay.
		Assert.DoesNotContain("Loaded level 2", play.Do("wait 2.9"));
		// The prefs are listed at 2.9 s, before the last wait, so the ipod option must already be
		// zero while level 1 is still shown.
		var shown = play.Do("prefs", "wait 0.2", "objects");
		Assert.Contains("_kIpodControlOption = 0", shown);
		Assert.Contains("Loaded level 2", shown);
		// Neither level 1's camera nor its loadscene1 object may outlive the load of level 2.
		Assert.DoesNotContain("Main Camera", shown);
		Assert.DoesNotContain("loadscene1", shown);
	}

	[Fact]
	public void StartupLoader_LoadsLevel2After1Second()
	{
		var play = new Play("--level 7");
		// Entered directly at level 7, level 2 must load between 0.9 and 1.1 s.
		Assert.DoesNotContain("Loaded level 2", play.Do("wait 0.9"));
		var shown = play.Do("wait 0.2", "objects");
		Assert.Contains("Loaded level 2", shown);
		Assert.DoesNotContain("Main Camera", shown);
	}

	[Fact]
	public void InterimLevel_LoadsTheMenuAfter1Second()
	{
		var play = new Play("--level 2");
		Assert.DoesNotContain("Loaded level 3", play.Do("wait 0.9"));
		Assert.Contains("Loaded level 3 menu", play.Do("wait 0.2"));
	}

	[Fact]
	public void LoadingAnimation_ShowsTheMenuTextureHalfASecondInEvery1Point5()
	{
		var play = new Play("--level 1");
		// The cumulative times are 0.3, 0.8 and 1.6 s; 1.6 s falls 0.1 s into the second 1.5 s
		// cycle, so the menu texture is back.
		Assert.Contains("guitexture Loading menuTexture", play.Do("wait 0.3", "screen"));
		Assert.Contains("guitexture Loading menuLoadingTexture", play.Do("wait 0.5", "screen"));
		Assert.Contains("guitexture Loading menuTexture", play.Do("wait 0.8", "screen"));
	}

	[Fact]
	public void AdAdapter_InstalledOnceOnAnIPhoneWithIAdAndInTheRaceOnNonAndroidPlayers()
	{
		var play = new Play("--platform IPhonePlayer --level 3");
		PlayerPrefs.SetInt("_kIsPlayerAndroid", 0); // as the splash of a build with iAd on records them
		PlayerPrefs.SetInt("_kuseiAD", 1);
		// One adapter clone is expected after a second of the menu, one in the race reached by
		// ToRace, and none when ToRace gets --platform Android.
		Assert.Equal(1, Count(play.Do("wait 1", "objects"), "_MyAdAdapterPrefab(Clone)"));
		Assert.Equal(1, Count(ToRace().Do("objects"), "_MyAdAdapterPrefab(Clone)"));
		Assert.Equal(0, Count(ToRace("--platform Android").Do("objects"), "_MyAdAdapterPrefab(Clone)"));
	}

	[Theory]
	[InlineData("Android", "Admob_Android_prefab(Clone)")]
	[InlineData("IPhonePlayer", "Admob_Iphone_prefab(Clone)")]
	[InlineData("WindowsPlayer", null)]
	public void AdPluginsManager_InstallsThePhonesAdMobPrefabOrLeavesTheDesktop(string platform, string clone)
	{
		// After 6 s a phone must hold the plugins manager and exactly one object whose name
		// contains prefab(Clone), namely the row's AdMob prefab; the desktop holds neither.
		var objects = new Play("--platform " + platform).Do("wait 6", "objects");
		Assert.Equal(clone != null, objects.Contains("MyAndroidPluginsManager ("));
		Assert.Equal(clone == null ? 0 : 1, Count(objects, "prefab(Clone)"));
		if (clone != null) Assert.Contains(clone, objects);
	}

	[Fact]
	public void AdMobBanner_CreatedAtTheBottomRefreshedEvery20SecondsAndRecreatedOnResume()
	{
		var play = new Play("--platform Android");
		var log = play.Do("wait 6");
		// The init line carries the id from Set_Ad_Identifiers_v2, and the banner's creation must
		// come on the very next line.
		Assert.Contains("AdMobAndroid: init ADMOB_ANDROID_BANNER_ID\nAdMobAndroid: createBanner smartBanner BottomCenter", log);
		// Cumulative times: no refresh by 10 s, one by 10.2 s, none by 29.9 s and one by 30.2 s,
		// so the refreshes fall just after 10 s and 30 s, 20 s apart.
		Assert.Equal(0, Count(log + play.Do("wait 4"), "refreshAd"));
		Assert.Equal(1, Count(play.Do("wait 0.2"), "refreshAd"));
		Assert.Equal(0, Count(play.Do("wait 19.7"), "refreshAd"));
		Assert.Equal(1, Count(play.Do("wait 0.3"), "refreshAd"));
		// Going to the background must not create a banner, and coming back must create it again.
		Assert.DoesNotContain("createBanner", play.Do("suspend"));
		Assert.Contains("createBanner smartBanner BottomCenter", play.Do("resume"));
	}

	[Fact]
	public void ChartboostListener_SurvivesLevelLoadsAndLogsTheEventsItGets()
	{
		// The listener must be among the race's objects; the failure line it logs must show an
		// empty location and the no network error the ad plug-in reports.
		var shown = ToRace().Do("objects", "key escape", "wait 0.1");
		Assert.Contains("ChartboostAdListener (", shown);
		Assert.Contains("ChartboostAdListener - OnFailedToReceiveAdInterstitial() Fired. Location: , Error: no network", shown);
	}

	[Fact]
	public void MainMenu_NewGameOpensTheTrackSelectionAndBackComesBack()
	{
		var play = new Play("--level 3");
		// The click at 100,130 from the top becomes mousePosition 100,190 on the 320-pixel screen,
		// which must fall inside NewGameImage's pixelInset.
		var shown = play.Do("click 100 130", "wait 0.1", "screen", "objects");
		Assert.Contains("window at 67,20 350x230 customGuiStyleWindow_mode", shown);
		Assert.DoesNotContain("guitexture NewGameImage", shown);
		Assert.Contains("MainMenu off, TrackSelectionScript on", shown);
		Assert.True(MainMenu.isAnimate);
		// The click at 30,40 must close the window, restore the four textures and MainMenu, leave
		// a timer option of 2 and clear isAnimate.
		shown = play.Do("click 30 40", "wait 0.1", "screen", "objects", "prefs");
		Assert.DoesNotContain("window at", shown);
		foreach (var name in new[] { "NewGameImage", "AboutImage", "OptionsImage", "Advert_GUITexture" }) Assert.Contains("guitexture " + name, shown);
		Assert.Contains("MainMenu on, TrackSelectionScript off", shown);
		Assert.Contains("_kTimerOption = 2", shown);
		Assert.False(MainMenu.isAnimate);
		Assert.Contains("customGuiStyleWindow_mode", play.Do("click 100 130", "wait 0.1", "screen"));
	}

	[Fact]
	public void TrackSelection_FreeTimerModeAndColour1LoadTheRace()
	{
		var play = new Play("--level 3");
		// The second click, at 220,180 inside the mode window, must lead to the colour window with
		// colour 1, blue on the body, and one lap.
		var shown = play.Do("click 100 130", "wait 0.1", "click 220 180", "wait 0.1", "screen", "objects", "prefs");
		Assert.Contains("window at 67,20 350x230 customGuiStyleWindow_color", shown);
		Assert.Contains("button at 425,16 52x52 customGuiStyleDoneButton", shown);
		Assert.Contains("Body (0.0, 0.0, 0.0): Renderer on blue_Texture", shown);
		foreach (var pref in new[] { "_kCarColor = 1", "_kNumberOfLaps = 1", "_kTimerOption = 2" }) Assert.Contains(pref, shown);
		// The point 450,40 lies in the Done button, which spans x 425 to 477 and y 16 to 68.
		shown = play.Do("click 450 40", "screen", "objects");
		// Right after Done, the loading texture shows and the menu's car, lights and plane are
		// gone; the new level must load within a further 0.04 s.
		Assert.Contains("guitexture LoadingScreen", shown);
		foreach (var name in new[] { "catamount", "Point light", "Directional light", "Spotlight", "Plane" }) Assert.DoesNotContain(name + " (", shown);
		shown = play.Do("wait 0.04", "objects");
		Assert.Contains("Loaded level 4 4_RG2", shown);
		Assert.Contains("SceneAudio (", shown);
	}

	[Fact]
	public void PauseMenu_EscapePausesResumeGoesOnOptionsSwitchesAndExitLoadsTheMenu()
	{
		var play = new Play("--level 4");
		var shown = play.Do("wait 4", "key escape", "wait 0.04", "screen", "objects");
		foreach (var button in new[] { "20,40 135x135 customGuiStyle_resume", "20,110 135x135 customGuiStyle_options", "20,190 135x135 customGuiStyle_exit" })
			Assert.Contains("button at " + button, shown);
		Assert.Contains("timescale 0", shown);
		Assert.Contains("Car (0.0, 0.0, 0.0): Car off", shown);
		// With timeScale 0, each frame's deltaTime is 0, so the timer text must not change over a
		// second.
		Assert.Equal(Timer(shown), Timer(play.Do("wait 1", "screen")));
		// The point 80,60 lies in the resume button, which spans x 20 to 155 and y 40 to 175.
		shown = play.Do("click 80 60", "objects");
		Assert.Contains("timescale 1", shown);
		Assert.Contains("NewGame on, PauseMenuScript off", shown);
		Assert.Contains("Car (0.0, 0.0, 0.0): Car on", shown);
		// Resuming must set sleepTimeout back to SystemSetting, which is -2.
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
		Assert.NotEqual(Timer(play.Do("screen")), Timer(play.Do("wait 1", "screen")));
		// The point 80,180 lies in the options button (y 110 to 245) but above the exit button,
		// which starts at y 190.
		Assert.Contains("PauseMenuScript off, OptionsScript on", play.Do("key escape", "wait 0.1", "click 80 180", "objects"));
		// 420,300 is Done in the options menu, and then 80,300 falls on exit; leaving must restore
		// timescale 1.
		shown = play.Do("click 420 300", "wait 0.1", "click 80 300", "objects");
		Assert.Contains("Loaded level 3", shown);
		Assert.Contains("timescale 1", shown);
	}

	[Fact]
	public void OptionsMenu_SoundsWindowSetsTheSoundOptionsAndDoneReturnsToThePauseMenu()
	{
		var play = Options();
		// The sounds window must open with the all-sounds texture on.
		var shown = play.Do("click 60 300", "wait 0.1", "screen");
		Assert.Contains("window at 80,20 320x220 GuiStyleWindow_sounds", shown);
		Assert.Contains("texture at 215,53 65x64 onTexture", shown);
		// The clicks hit the all-sounds toggle and then the music and sfx sliders, which are
		// expected at 0.5 and 1; turning all sounds off must also pause AudioListener.
		shown = play.Do("click 145 85", "click 265 175", "click 360 220", "wait 0.1", "screen", "prefs");
		Assert.Contains("texture at 215,53 65x64 offTexture", shown);
		Assert.Contains("_kAllSoundsOption = 0", shown);
		Assert.True(AudioListener.pause);
		Assert.Contains("_kMusicVolume = 0.5", shown);
		Assert.Contains("_kSfxVolume = 1", shown);
		// Done must bring back the pause menu's resume button and remove the options menu's done
		// button.
		shown = play.Do("click 420 300", "wait 0.1", "screen");
		Assert.Contains("customGuiStyle_resume", shown);
		Assert.DoesNotContain("customGuiStyle_done", shown);
	}

	[Fact]
	public void SmallScreenFonts_UsedBelow960PixelsWide()
	{
		// At the default width of 480 pixels, the small fonts are expected and speed_GuiText is
		// moved off the origin.
		var shown = new Play("--level 4").Do("wait 0.1", "screen", "objects");
		Assert.Contains("guitext _TrackTimer \"\" DS_Digit_big", shown);
		Assert.Contains("guitext WrongWayText \"\" DS_Digit_alert", shown);
		Assert.Contains("guitext countText_GuiText \"\" DS_Digit_bigger", shown);
		Assert.Contains("guitext lap_GuiText \"\" DS_Digit_smaller", shown);
		Assert.Contains("speed_GuiText (-2.1, 2.0, -0.9)", shown);
		// At 960 by 640, WrongWayText has no font and speed_GuiText stays at the origin.
		shown = new Play("--level 4 --screen 960x640").Do("wait 0.1", "screen", "objects");
		Assert.Contains("guitext WrongWayText \"\" none", shown);
		Assert.Contains("speed_GuiText (0.0, 0.0, 0.0)", shown);
	}

	[Fact]
	public void ChaseCamera_FollowsTheCarThenTheStartupCameraAfter4Seconds()
	{
		var play = new Play("--level 4");
		// After 0.1 s the camera sits at x 0 and z -6 at any height; by 4.1 s it must be at
		// 40,15,0.
		Assert.Matches(@"^\(0\.0, [0-9.]+, -6\.0\)$", Camera(play.Do("wait 0.1", "objects")));
		Assert.Equal("(40.0, 15.0, 0.0)", Camera(play.Do("wait 4", "objects")));
	}

	[Fact]
	public void RaceTimer_CountsAfter3SecondsAndSetsTheBestText()
	{
		var play = new Play("--level 4");
		// The timer is empty at 2.9 s and reads 00:01:86 at 4.87 s.
		Assert.Equal("", Timer(play.Do("wait 2.9", "screen")));
		Assert.Equal("00:01:86", Timer(play.Do("wait 1.97", "screen")));
		Assert.Equal("Best: 00:01:86", TimerFunction1.bestText);
		// 1860 ms is 1 s and 86 hundredths; 60 s later, 61860 equals (1·60 + 1)·1000 + 860, which
		// matches 01:01:86.
		Assert.Equal(1860, TimerFunction1.completedMilliSeconds);
		Assert.Equal("01:01:86", Timer(play.Do("wait 60", "screen")));
		Assert.Equal(61860, TimerFunction1.completedMilliSeconds);
	}
}
