// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
	[Fact]
	public void FirstRunDefaults_NeverOverwriteAKeyThatIsThere()
	{
		var play = new Play();
		// The keys are written after the session is built but before its first wait, so the
		// first-run defaults find them already present and keep them, while the unset throttle key
		// shows its default of 22.
		PlayerPrefs.SetInt("_kSteerOption", 13); // chosen in an earlier run
		PlayerPrefs.SetInt("_kAllSoundsOption", 0);
		var prefs = play.Do("wait 0.1", "prefs");
		Assert.Contains("_kSteerOption = 13", prefs);
		Assert.Contains("_kAllSoundsOption = 0", prefs);
		Assert.Contains("_kThrottleOption = 22", prefs);
	}

	[Fact]
	public void AdAdapter_NoneOnADesktopWithoutIAd()
	{
		// No --platform option is given, and after six seconds past the splash the object dump
		// holds no clone of the ad adapter prefab.
		Assert.Equal(0, Count(new Play().Do("wait 6", "objects"), "_MyAdAdapterPrefab(Clone)"));
	}

	[Fact]
	public void ChartboostListener_ASecondOneDestroysItselfAndADisabledOneHearsNothing()
	{
		var play = new Play();
		play.Do("wait 1");
		// Loading the splash again makes a second listener wake. A count of one afterwards means
		// the newcomer removed itself and the first one stayed.
		Application.LoadLevel(0); // the splash once more
		Assert.Equal(1, Count(play.Do("wait 0.1", "objects"), "ChartboostAdListener ("));
		// Do with no lines runs nothing and only collects what this direct call printed since the
		// last Do, here exactly one failure callback.
		ChartboostAdAndroid.Instance().LoadInterstitialAd("race", false);
		Assert.Equal(1, Count(play.Do(), "OnFailedToReceiveAdInterstitial() Fired. Location: race, Error: no network"));
		// With its component disabled, the surviving listener prints no "Fired" line for the same
		// failed load.
		GameObject.Find("ChartboostAdListener").GetComponent<ChartboostAdListener>().enabled = false;
		ChartboostAdAndroid.Instance().LoadInterstitialAd("race", false);
		Assert.DoesNotContain("Fired", play.Do());
	}

	[Fact]
	public void TrackSelection_LockedChoicesOpenTheStorePageAndNeverLoadARace()
	{
		// This store URL marks every locked choice. The last batch counts it to show the store
		// opened exactly once.
		const string store = "OpenURL https://play.google.com/store/apps/details?id=com.dormetor.racerally";
		var play = new Play("--level 3");
		play.Do("click 100 130", "wait 0.1");
		// The first mode button previews timer1 in the 270x175 frame. Pressing on at 220 180 opens
		// the store instead of going forward.
		var shown = play.Do("click 120 60", "wait 0.1", "screen", "click 220 180", "wait 0.1");
		Assert.Contains("texture at 115,90 270x175 timer1", shown);
		Assert.Contains(store, shown);
		// The second mode previews raceMode_tex2D. It is locked too, so the store opens and the
		// mode window stays.
		shown = play.Do("click 120 60", "wait 0.1", "click 220 180", "screen");
		Assert.Contains("texture at 115,90 270x175 raceMode_tex2D", shown);
		Assert.Contains(store, shown);
		Assert.Contains("customGuiStyleWindow_mode", shown);
		// The colour arrow at 355 60 lands on a locked colour, so the alert replaces the Done
		// button. The car body still turns black and _kCarColor is saved as 2.
		shown = play.Do("click 355 60", "click 355 60", "wait 0.1", "click 220 180", "wait 0.1", "click 355 60", "wait 0.1", "screen", "objects", "prefs");
		Assert.Contains("texture at 107,90 270x175 lockedAlert_tex2D", shown);
		Assert.DoesNotContain("customGuiStyleDoneButton", shown);
		Assert.Contains("Body (0.0, 0.0, 0.0): Renderer on black_Texture", shown);
		Assert.Contains("_kCarColor = 2", shown);
		// Five more colour clicks take _kCarColor from 2 to 6 and the body to pink_Texture. Across
		// this batch the store opens once and no level loads.
		shown = play.Do("click 450 40", "click 220 180", "click 355 60", "click 355 60", "click 355 60", "click 355 60", "click 355 60", "wait 0.1", "objects", "prefs");
		Assert.Equal(1, Count(shown, store));
		Assert.Contains("Body (0.0, 0.0, 0.0): Renderer on pink_Texture", shown);
		Assert.Contains("_kCarColor = 6", shown);
		Assert.DoesNotContain("Loaded level", shown);
		// The button at 30 40 goes back to the mode window.
		Assert.Contains("customGuiStyleWindow_mode", play.Do("click 30 40", "wait 0.1", "screen"));
	}

	[Fact]
	public void OptionsMenu_ControlChoicesStopAtTheEndsAndTheMotionSensorResetGives100Percent()
	{
		var play = Options();
		// Two clicks on each left arrow leave steer at 11 and throttle at 21, so the lower end
		// holds. The stick texture shows for the chosen steering.
		var shown = play.Do("click 180 300", "click 145 85", "click 145 85", "click 145 187", "click 145 187", "wait 0.1", "screen", "prefs");
		Assert.Contains("_kSteerOption = 11", shown);
		Assert.Contains("_kThrottleOption = 21", shown);
		Assert.Contains("texture at 210,53 65x64 stickTexture", shown);
		// Three clicks on each right arrow stop at 13 and 23. The two 100% labels are one per
		// sensor slider.
		shown = play.Do("click 335 85", "click 335 85", "click 335 85", "click 335 187", "click 335 187", "click 335 187", "wait 0.1", "screen", "prefs");
		Assert.Contains("_kSteerOption = 13", shown);
		Assert.Contains("_kThrottleOption = 23", shown);
		Assert.Equal(2, Count(shown, "[Reset]  100%"));
		// Clicking halfway along both sliders saves 0.5 for steer and throttle, and both labels
		// read 50%.
		shown = play.Do("click 175 118", "click 175 220", "wait 0.1", "screen", "prefs");
		Assert.Equal(2, Count(shown, "[Reset]  50%"));
		Assert.Contains("_kMotionSensor_steerValue = 0.5", shown);
		Assert.Contains("_kMotionSensor_throttleValue = 0.5", shown);
		// Each Reset button sets its slider back to 1, printed as 100%.
		shown = play.Do("click 240 63", "click 240 167", "wait 0.1", "screen", "prefs");
		Assert.Equal(2, Count(shown, "[Reset]  100%"));
		Assert.Contains("_kMotionSensor_steerValue = 1", shown);
		// After the menus close on the default platform, the screen is kept awake. On Android it
		// is left to the system setting instead.
		play.Do("click 420 300", "wait 0.1", "click 80 60");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void OptionsMenu_IpodMusicControlAndTheCameraRectWhileIAdShows()
	{
		var play = Options();
		// A right click on the iPod option saves 1 and shows the open style. The left arrow at 145
		// 85 clears it again.
		var shown = play.Do("click 300 300", "click 335 85", "wait 0.1", "screen", "prefs");
		Assert.Contains("_kIpodControlOption = 1", shown);
		Assert.Contains("customGuiStyle_open", shown);
		shown = play.Do("click 145 85", "wait 0.1", "screen", "prefs");
		Assert.Contains("_kIpodControlOption = 0", shown);
		Assert.DoesNotContain("customGuiStyle_open", shown);
		PlayerPrefs.SetInt("_kiAdIsVisible", 1); // as the iAd plug-in does while its banner shows
		shown = play.Do("wait 0.1", "screen", "objects");
		// While the flag is 1, the camera rect starts 0.08 up and the sounds button sits at 5,170.
		// Clearing it restores the full rect.
		Assert.Contains("(x:0.00, y:0.08, width:1.00, height:1.00)", shown);
		Assert.Contains("button at 5,170 115x135 customGuiStyle_sounds", shown);
		PlayerPrefs.SetInt("_kiAdIsVisible", 0);
		Assert.Contains("(x:0.00, y:0.00, width:1.00, height:1.00)", play.Do("wait 0.1", "objects"));
	}

	[Fact]
	public void PauseAndOptionsMenus_OnAndroidStandOnTheRightWithoutTheIpodButton()
	{
		var play = ToRace("--platform Android");
		// On Android the pause menu's resume button stands at x 320, not on the left.
		Assert.Contains("button at 320,40 135x135 customGuiStyle_resume", play.Do("key escape", "wait 0.04", "screen"));
		var shown = play.Do("click 380 180", "wait 0.1", "screen");
		Assert.Contains("button at 330,225 115x135 customGuiStyle_done", shown);
		Assert.DoesNotContain("customGuiStyle_ipod", shown);
		Assert.Contains("NewGame on", play.Do("click 380 300", "wait 0.1", "click 380 60", "objects"));
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}

	[Fact]
	public void ChaseCamera_CyclesOneToSixAndModeOneSettles6Behind2AboveTheCar()
	{
		var play = new Play("--level 4");
		// Pressing c advances the mode, and the chase distance goes from 10 to 15 to 25 behind.
		// Next come a high view at (0,30,-40) and a side view at (40,15,0). The sixth press wraps
		// round to the first mode, which after five seconds settles at (0,2,-6).
		foreach (var z in new[] { "-10.0", "-15.0", "-25.0" }) Assert.EndsWith(", " + z + ")", Camera(play.Do("key c", "objects")));
		Assert.Equal("(0.0, 30.0, -40.0)", Camera(play.Do("key c", "objects")));
		Assert.Equal("(40.0, 15.0, 0.0)", Camera(play.Do("key c", "objects")));
		Assert.Equal("(0.0, 2.0, -6.0)", Camera(play.Do("key c", "wait 5", "objects")));
	}

	[Theory]
	[InlineData("WindowsPlayer", "key c", "key leftcontrol m", "key l")]
	[InlineData("IPhonePlayer", "touch 240 160", "touch 445 35", "touch 445 95")]
	public void ChaseCamera_CameraDayNightAndHeadlightsByKeysOrTouches(string platform, string camera, string night, string lights)
	{
		// Windows players use keys and iPhone players use touches at fixed screen points. Both
		// paths must toggle the same state.
		var play = new Play("--platform " + platform + " --level 4");
		Assert.EndsWith(", -10.0)", Camera(play.Do("wait 0.1", camera, "objects")));
		// Night dims both directional lights to 0.2 with no flare, swaps to Skybox3 and spawns the
		// rain prefab. The light input turns on the front spotlight and its on texture.
		var shown = play.Do(night, lights, "wait 0.1", "objects", "screen");
		Assert.Contains("Directional light - 1 (0.0, 0.0, 0.0): Light on 0.2 none", shown);
		Assert.Contains("Directional light - 2 (0.0, 0.0, 0.0): Light on 0.2 none", shown);
		Assert.Contains("skybox Skybox3", shown);
		Assert.Contains("RG2-Raining(Clone) (0.0, 230.0, 0.0)", shown);
		Assert.Contains("Spotlight F (0.0, 0.0, 0.0): Light on", shown);
		Assert.Contains("guitexture HeadLightSwitch headLightsOn_Tex2D", shown);
		// The same two inputs toggle everything back: full light with sunFlare, Skybox1, no rain,
		// headlights off.
		shown = play.Do(night, lights, "wait 0.1", "objects", "screen");
		Assert.Contains("Directional light - 1 (0.0, 0.0, 0.0): Light on 1.0 sunFlare", shown);
		Assert.Contains("skybox Skybox1", shown);
		Assert.DoesNotContain("RG2-Raining", shown);
		Assert.Contains("Spotlight F (0.0, 0.0, 0.0): Light off", shown);
		Assert.Contains("guitexture HeadLightSwitch headLightsOff_Tex2D", shown);
	}

	[Fact]
	public void ChaseCamera_StopsFollowingAndHidesTheWrongWayTextOnGameOver()
	{
		var play = new Play("--level 4");
		play.Do("wait 0.1");
		// Setting the static flag directly ends the game without driving. The camera component
		// then switches off and the wrong-way text goes.
		Car.gameOver = true;
		var shown = play.Do("wait 0.1", "objects", "screen");
		Assert.Contains("CarCamera off", shown);
		Assert.DoesNotContain("guitext WrongWayText", shown);
		// Camera input and time no longer move the camera once it has stopped following.
		Assert.Equal(Camera(shown), Camera(play.Do("key c", "wait 4", "objects")));
	}

	[Fact]
	public void ChaseCamera_AiLevelShowsTheNameLabelsExceptInModes1And6()
	{
		var play = new Play("--level 5");
		var shown = play.Do("wait 4.1", "objects");
		Assert.Contains("name_Car_AI_B (0.0, 0.0, 0.0): Renderer on", shown);
		Assert.Contains("name_Car_AI_C (0.0, 0.0, 0.0): Renderer on", shown);
		// One camera press turns off the player's own position label and name renderer. A second
		// press turns them on again.
		shown = play.Do("key c", "objects");
		Assert.Contains("Car_nameLabel (0.0, 0.0, 0.0): ShowPositionLabel off", shown);
		Assert.Contains("name_Car (0.0, 0.0, 0.0): Renderer off", shown);
		shown = play.Do("key c", "objects");
		Assert.Contains("Car_nameLabel (0.0, 0.0, 0.0): ShowPositionLabel on", shown);
		Assert.Contains("name_Car (0.0, 0.0, 0.0): Renderer on", shown);
	}

	[Fact]
	public void RaceTimer_StopsOnAFinishedLapOrGameOver()
	{
		var play = new Play("--level 4");
		// After seven seconds the timer text is running. Each flag is set alone and cleared before
		// the next check, so each is shown to stop it by itself.
		var time = Timer(play.Do("wait 7", "screen"));
		TriggerScript.finishedLap = true;
		Assert.Equal(time, Timer(play.Do("wait 1", "screen")));
		TriggerScript.finishedLap = false;
		Car.gameOver = true;
		Assert.Equal(time, Timer(play.Do("wait 1", "screen")));
		Car.gameOver = false;
		// With both flags cleared, one more second changes the text, so the timer resumes.
		Assert.NotEqual(time, Timer(play.Do("wait 1", "screen")));
	}
}
