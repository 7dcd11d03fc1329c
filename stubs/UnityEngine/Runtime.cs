// Stand-in for Unity's API (UnityEngine), not Unity itself: time, screen, application, input, player prefs and log,
// with only the members the game's scripts call. The host (Engine) sets what the player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 480 by 320 unless the host sets them; Unity's are read-only and come
		/// from the display.
		/// </summary>
		public static int width = 480, height = 320, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int loadedLevel;

		// The level loads at the end of the frame.
		public static void LoadLevel(int index) { Engine.nextLevel = index; }
		public static void LoadLevelAsync(string levelName) { LoadLevel(Array.LastIndexOf(Engine.levels, levelName)); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public enum FullScreenMovieScalingMode { AspectFit }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("PlayFullScreenMovie " + path + " " + controlMode + " " + scalingMode);
		}
	}

	public static class TouchScreenKeyboard
	{
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
	}

	public enum TouchPhase { Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { L, Escape, LeftControl }

	// What the host fed for this frame.
	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static string[] keys = new string[0];
		internal static Vector2? click;

		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		/// <summary>
		/// True only on a frame the key was fed; Unity's GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }
		public static bool GetKeyDown(string name) { return Array.IndexOf(keys, name) >= 0; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && click != null; }
		/// <summary>
		/// Zero on frames without a click; Unity keeps the last pointer position.
		/// </summary>
		public static Vector3 mousePosition { get { return click == null ? Vector3.zero : new Vector3(click.Value.x, Screen.height - click.Value.y, 0); } }
	}

	// Kept for the run.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only; Unity writes these to disk.
		/// </summary>
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? (int)values[key] : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? (float)values[key] : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
