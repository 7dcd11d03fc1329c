// The game's levels, as Unity's build settings list them, built in code (no scene files are written): the objects,
// components and inspector values the scripts expect. Fields that hold art, styles, fonts or prefabs get blank
// placeholders named after the field. GUITexture rectangles are screen pixels from the bottom-left corner.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Use installs the level names and Build as the engine's build callback, and each Engine.Load then
/// calls Build with a level number, which picks that level's objects and hands the menu and race
/// levels to Menu and Race. Every object goes through Add, which attaches components one at a time
/// to scene objects, so each component gets Awake and OnEnable before later components exist and
/// before any field is set here.
/// </summary>
static class Levels
{
	/// <summary>
	/// Add fills empty fields of these types, so each type needs a parameterless constructor and a
	/// public name field.
	/// </summary>
	static readonly Type[] art = { typeof(Texture2D), typeof(GUIStyle), typeof(GUISkin), typeof(Font), typeof(Material), typeof(Flare) };

	public static void Use()
	{
		// Indexed by level number: Build runs Race for 4 without the AI cars and for 5 and 6 with
		// them, and 7 only adds the startup loader.
		Engine.levels = new[] { "splash", "loading", "tempLevel", "menu", "4_RG2", "6_RG2_AI_LowCPU", "6_RG2_AI_LowCPU", "startup" };
		Engine.BuildLevel = Build;
	}

	static void Build(int level)
	{
		// Levels 0, 1 and 3 get this plain camera; the race levels add their own Main_Camera, and
		// 2 and 7 get none.
		if (level != 2 && level < 4) Add("Main Camera", typeof(Camera), typeof(AudioListener));
		if (level == 0)
		{
			Add("Splash", typeof(movieplayback), typeof(Initial_PlayerPref_Values));
			Add("ChartboostAdListener", typeof(ChartboostAdListener));
		}
		if (level == 1)
		{
			Add("loadscene1", typeof(loadscene1));
			Add(Picture("Loading", 0, 0, 480, 320), typeof(loadingAnim));
		}
		if (level == 2) Add("tempLevel", typeof(tempLevel));
		if (level == 3) Menu();
		if (level >= 4 && level <= 6) Race(level > 4);
		if (level == 7) Add("StartupSceneLoader", typeof(StartupSceneLoader));
	}

	static void Menu()
	{
		// TrackSelectionScript is disabled only after Add, so it gets Awake, OnEnable and then
		// OnDisable, and no Start until something enables it.
		Add("Menu", typeof(MainMenu), typeof(TrackSelectionScript)).GetComponent<TrackSelectionScript>().enabled = false;
		Picture("NewGameImage", 40, 160, 160, 60);
		Picture("AboutImage", 40, 90, 160, 60);
		Picture("OptionsImage", 40, 20, 160, 60);
		Picture("Advert_GUITexture", 280, 20, 180, 200);
		Picture("LoadingScreen", 0, 0, 480, 320).GetComponent<GUITexture>().enabled = false;
		foreach (var name in new[] { "catamount", "Plane", "SceneAudio" }) Add(name);
		foreach (var name in new[] { "Point light", "Directional light", "Spotlight" }) Add(name, typeof(Light));
		Add("Body", typeof(Renderer));
		// The prefab fields below are set after the manager's Awake and OnEnable have run, but
		// before its Start on the first frame.
		var plugins = Add("MyAndroidPluginsManager", typeof(MyAndroidPluginsManager)).GetComponent<MyAndroidPluginsManager>();
		plugins.useAdmobAndroid = plugins.useAdmobIPhone = true;
		plugins.Admob_Android_prefab = Add(Engine.Prefab("Admob_Android_prefab"), typeof(MyAndroidAdMobManager)).transform;
		plugins.Admob_Iphone_prefab = Add(Engine.Prefab("Admob_Iphone_prefab"), typeof(MyIphoneAdMobManager)).transform;
		AdController(false);
	}

	static void Race(bool ai)
	{
		var car = Add("Car", typeof(Car));
		var timer = Add("_TrackTimer", typeof(GUIText), typeof(TimerFunction1));
		// Bottom-left pixels on a 480x320 screen: the flick area spans x 120 to 360 and y 80 to
		// 240, centred, and the two 50-pixel buttons sit at x 420 near the top.
		Picture("FlickArea", 120, 80, 240, 160);
		Picture("ModeChange", 420, 260, 50, 50);
		Picture("HeadLightSwitch", 420, 200, 50, 50);
		var scripts = Add("_ScriptsObject", typeof(NewGame), typeof(PauseMenuScript), typeof(OptionsScript), typeof(setFont));
		scripts.GetComponent<PauseMenuScript>().enabled = false;
		scripts.GetComponent<OptionsScript>().enabled = false;
		var fonts = scripts.GetComponent<setFont>();
		// Every public GUIText field of setFont gets a text object named after the field, except
		// that trackTimer_GuiText reuses the timer's GUIText and wrongWayText_GuiText goes to an
		// object named WrongWayText.
		foreach (var f in typeof(setFont).GetFields().Where(f => f.FieldType == typeof(GUIText)))
			f.SetValue(fonts, f.Name == "trackTimer_GuiText" ? timer.GetComponent<GUIText>() : Add(f.Name == "wrongWayText_GuiText" ? "WrongWayText" : f.Name, typeof(GUIText)).GetComponent<GUIText>());
		Add("Directional light - 1", typeof(Light));
		Add("Directional light - 2", typeof(Light));
		Add("Spotlight F", typeof(Light)).light.enabled = false;
		AdController(true);
		if (ai)
		{
			foreach (var name in new[] { "name_Car", "name_Car_AI_B", "name_Car_AI_C" }) Add(name, typeof(Renderer)).renderer.enabled = false;
			Add("Car_nameLabel", typeof(ShowPositionLabel));
		}
		var camera = Add("Main_Camera", typeof(Camera), typeof(AudioListener), typeof(CarCamera)).GetComponent<CarCamera>();
		camera.target = car.transform;
		camera.camLoc4Transform = Add("camLoc4Transform").transform;
		camera.camLoc4Transform.position = new Vector3(0, 30, -40);
		camera.camLoc5Transform = Add("camLoc5Transform").transform;
		camera.camLoc5Transform.position = new Vector3(40, 15, 0);
		camera.rainPrefab = Engine.Prefab("RG2-Raining").transform;
		// Follows the --platform option, which Session sets before the level is built.
		camera.useIphoneControls = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}

	static void AdController(bool mediaPlayer)
	{
		var controller = Add("myAdController", typeof(myAdController)).GetComponent<myAdController>();
		controller.isMediaPlayerPrefab = mediaPlayer;
		controller.ios_plugin_prefab = Engine.Prefab("_MyAdAdapterPrefab").transform;
	}

	static GameObject Picture(string name, float x, float y, float width, float height)
	{
		var t = (GUITexture)Add(name).AddComponent(typeof(GUITexture));
		t.texture = new Texture2D { name = name };
		t.pixelInset = new Rect(x, y, width, height);
		return t.gameObject;
	}

	static GameObject Add(string name, params Type[] types) { return Add(new GameObject(name), types); }

	static GameObject Add(GameObject g, params Type[] types)
	{
		foreach (var type in types)
		{
			var c = g.AddComponent(type);
			// Placeholders come after AddComponent, so a script's Awake and OnEnable still see
			// these fields null, and a field an initializer already set is kept; for example, an
			// unset Texture2D field named logo gets a Texture2D named logo.
			foreach (var f in type.GetFields().Where(f => c is MonoBehaviour && art.Contains(f.FieldType) && f.GetValue(c) == null))
			{
				var placeholder = Activator.CreateInstance(f.FieldType);
				f.FieldType.GetField("name").SetValue(placeholder, f.Name);
				f.SetValue(c, placeholder);
			}
		}
		return g;
	}
}
