/*
 * Drives a run of pop-up windows, laid out on a 480 by 320 virtual screen, where the player picks
 * timer option, lap count and car color before a race scene loads. The win* flags choose which
 * window OnGUI draws. DoMyWindow draws the window for each ID and moves between windows by
 * changing those flags. Each choice is written to PlayerPrefs while it is on screen, and the color
 * window also retextures the scene's Body object. The Done button calls loadingAnimation, which
 * clears scene objects and starts gotoLevel to load the next scene asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrackSelectionScript : MonoBehaviour
{
	public Texture2D blue_Texture;
	public Texture2D yellow_Texture;
	public Texture2D cryan_Texture;
	public Texture2D pink_Texture;
	public Texture2D silver_Texture;
	public Texture2D black_Texture;
	public GUIStyle customGuiStyleWindow_mode;
	public GUIStyle customGuiStyleWindow_lap;
	public GUIStyle customGuiStyleWindow_color;
	public GUIStyle customGuiStyleBackButton;
	public GUIStyle rightBtnStyle;
	public GUIStyle leftBtnStyle;
	public GUIStyle customGuiStyleDoneButton;
	public Texture2D timer1;
	public Texture2D timer2;
	public Texture2D raceMode_tex2D;
	/// <summary>
	/// Set once the timer window has shown option 2. While it is true, the timer window goes
	/// straight to the color window, and Back from color returns to the timer window, so the lap
	/// window is bypassed.
	/// </summary>
	private bool skipLapSelection;
	public Texture2D lockedAlert_tex2D;
	public Texture2D lap1_Tex2D;
	public Texture2D lap2_Tex2D;
	public Texture2D lap3_Tex2D;
	/// <summary>
	/// Selection indexes run from 0 to 2 for timer, 1 to 3 for laps and 1 to 6 for color. The arrow
	/// buttons clamp them to these ranges.
	/// </summary>
	private int trackControl_int;
	private int timerControl_int;
	private int lapControl_int = 1;
	private int carColor_int;
	private bool winTrack;
	private bool winTimer;
	private bool winLap;
	private bool winColor;
	private bool isAndroid;
	/// <summary>
	/// Alpha for the arrow buttons; 0.4 dims an arrow that cannot move the selection any further.
	/// </summary>
	private float rightButtonAlpha;
	private float leftButtonAlpha;
	/// <summary>
	/// Each time the component starts, every choice is reset to its default and stored, so
	/// PlayerPrefs matches the defaults even if the player changes nothing.
	/// </summary>
	public virtual void Start ()
	{
		winTrack = false;
		winTimer = true;
		winLap = false;
		winColor = false;
		isAndroid = false;
		checkPlatform ();
		carColor_int = 1;
		PlayerPrefs.SetInt ("_kCarColor", carColor_int);
		timerControl_int = 2;
		PlayerPrefs.SetInt ("_kTimerOption", 2);
		lapControl_int = 1;
		PlayerPrefs.SetInt ("_kNumberOfLaps", 1);
	}
	/// <summary>
	/// isAndroid is left false when the key is absent; only a stored value of 1 sets it.
	/// </summary>
	public virtual void checkPlatform ()
	{
		if (PlayerPrefs.HasKey ("_kIsPlayerAndroid")) {
			if (PlayerPrefs.GetInt ("_kIsPlayerAndroid") == 1) {
				isAndroid = true;
			}
			else {
				isAndroid = false;
			}
		}
	}
	public virtual void OnGUI ()
	{
		// Scales every GUI rect from a 480 by 320 layout. On a 960 by 640 screen both ratios are
		// 2, so the rect (67, 20, 350, 230) covers 134, 40, 700 by 460 pixels.
		float toScreenRatioX = Screen.width/480f;
		float toScreenRatioY = Screen.height/320f;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (toScreenRatioX, toScreenRatioY, 1));
		if (winTrack) {
			GUI.Window (0, new Rect (67, 35, 320, 270), this.DoMyWindow, string.Empty, customGuiStyleWindow_mode);
		}
		if (winTimer) {
			GUI.Window (1, new Rect (67, 20, 350, 230), this.DoMyWindow, string.Empty, customGuiStyleWindow_mode);
		}
		if (winLap) {
			GUI.Window (2, new Rect (67, 20, 350, 230), this.DoMyWindow, string.Empty, customGuiStyleWindow_lap);
		}
		if (winColor) {
			GUI.Window (3, new Rect (67, 20, 350, 230), this.DoMyWindow, string.Empty, customGuiStyleWindow_color);
			// Done is drawn only for color 1, so a race can start only with that color.
			if (carColor_int == 1) {
				if (GUI.Button (new Rect (425, 16, 52, 52), string.Empty, customGuiStyleDoneButton)) {
					loadingAnimation ();
				}
			}
		}
		// Back steps one window up: from timer it returns to the main menu, from laps to timer,
		// and from color to laps, or to timer when laps were skipped.
		if (GUI.Button (new Rect (6, 16, 52, 52), string.Empty, customGuiStyleBackButton)) {
			if (winTimer) {
				// Shows the main menu images again and swaps which of the two menu components is
				// enabled, so this OnGUI stops drawing.
				MainMenu.isAnimate = false;
				((GUITexture) GameObject.Find ("NewGameImage").GetComponent (typeof(GUITexture))).enabled = true;
				((GUITexture) GameObject.Find ("AboutImage").GetComponent (typeof(GUITexture))).enabled = true;
				((GUITexture) GameObject.Find ("OptionsImage").GetComponent (typeof(GUITexture))).enabled = true;
				((GUITexture) GameObject.Find ("Advert_GUITexture").GetComponent (typeof(GUITexture))).enabled = true;
				timerControl_int = 2;
				PlayerPrefs.SetInt ("_kTimerOption", 2);
				(this.gameObject.GetComponent<MainMenu> ()).enabled = true;
				(this.gameObject.GetComponent<TrackSelectionScript> ()).enabled = false;
			}
			else if (winLap) {
				winLap = false;
				winTrack = false;
				winColor = false;
				winTimer = true;
			}
			else if (winColor) {
				winColor = false;
				winTrack = false;
				if (skipLapSelection) {
					winLap = false;
					winTimer = true;
				}
				else {
					winTimer = false;
					winLap = true;
				}
			}
		}
	}
	/// <summary>
	/// GUI.Window calls this with the ID given in OnGUI: 0 track, 1 timer, 2 laps, 3 color. Rects
	/// inside it are relative to the window.
	/// </summary>
	public virtual void DoMyWindow (int windowID)
	{
		if (windowID == 0) {
			GUI.Label (new Rect (105, 35, 200, 25), " SELECT TRACK ");
			// GUI.color persists between calls, so each window resets alpha before drawing and
			// clears the dimming left by the last arrow button.
			Color color = GUI.color;
			color.a = 1.0f;
			GUI.color = color;
			switch (trackControl_int) {
			case 0 : 
			{
				PlayerPrefs.SetInt ("_kTrackOption", 0);
				break;
			}
			
			case 1 : 
			{
				PlayerPrefs.SetInt ("_kTrackOption", 1);
				break;
			}
			
			}
			// Both arrows stay dimmed and their buttons do nothing, so the track index keeps its
			// starting value 0.
			if (trackControl_int == 0) {
				leftButtonAlpha = 0.4f;
				rightButtonAlpha = 0.4f;
			}
			else if (trackControl_int == 1) {
				leftButtonAlpha = 0.4f;
				rightButtonAlpha = 0.4f;
			}
			color = GUI.color;
			color.a = rightButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (235, 15, 50, 64), string.Empty, rightBtnStyle)) {
			}
			color = GUI.color;
			color.a = leftButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (30, 15, 50, 64), string.Empty, leftBtnStyle)) {
			}
			if (GUI.Button (new Rect (15, 85, 290, 160), string.Empty, GUIStyle.none)) {
				winTrack = false;
				winColor = false;
				winLap = false;
				winTimer = true;
			}
		}
		else if (windowID == 1) {
			Color color = GUI.color;
			color.a = 1.0f;
			GUI.color = color;
			switch (timerControl_int) {
			case 1 : 
			{
				GUI.DrawTexture (new Rect (48, 70, 270, 175), timer1);
				break;
			}
			
			case 2 : 
			{
				GUI.DrawTexture (new Rect (55, 20, 230, 230), timer2);
				// Viewing option 2 once sets the lap-skipping flag; nothing here clears it.
				skipLapSelection = true;
				PlayerPrefs.SetInt ("_kTimerOption", 2);
				break;
			}
			
			case 0 : 
			{
				GUI.DrawTexture (new Rect (48, 70, 270, 175), raceMode_tex2D);
				break;
			}
			
			}
			// The stored timer option is 2 whatever option is on screen.
			PlayerPrefs.SetInt ("_kTimerOption", 2);
			if (timerControl_int == 0) {
				leftButtonAlpha = 0.4f;
				rightButtonAlpha = 1.0f;
			}
			else if (timerControl_int == 2) {
				leftButtonAlpha = 1.0f;
				rightButtonAlpha = 0.4f;
			}
			else {
				leftButtonAlpha = 1.0f;
				rightButtonAlpha = 1.0f;
			}
			color = GUI.color;
			color.a = rightButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (265, 16, 50, 64), string.Empty, rightBtnStyle)) {
				if (timerControl_int < 2) {
					timerControl_int++;
				}
			}
			color = GUI.color;
			color.a = leftButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (30, 15, 50, 64), string.Empty, leftBtnStyle)) {
				if (timerControl_int > 0) {
					timerControl_int--;
				}
			}
			// Tapping the picture continues only for option 2; options 0 and 1 open an external
			// URL instead.
			if (GUI.Button (new Rect (15, 85, 290, 160), string.Empty, GUIStyle.none)) {
				if (timerControl_int != 2) {
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dormetor.racerally");
				}
				else {
					winTimer = false;
					winTrack = false;
					if (!skipLapSelection) {
						winColor = false;
						winLap = true;
					}
					else {
						winLap = false;
						winColor = true;
					}
				}
			}
		}
		else if (windowID == 2) {
			Color color = GUI.color;
			color.a = 1.0f;
			GUI.color = color;
			// The shown lap count is stored every frame, so leaving the window keeps the last
			// value displayed.
			switch (lapControl_int) {
			case 1 : 
			{
				GUI.DrawTexture (new Rect (120, 80, 110, 110), lap1_Tex2D);
				PlayerPrefs.SetInt ("_kNumberOfLaps", 1);
				break;
			}
			
			case 2 : 
			{
				GUI.DrawTexture (new Rect (120, 80, 110, 110), lap2_Tex2D);
				PlayerPrefs.SetInt ("_kNumberOfLaps", 2);
				break;
			}
			
			case 3 : 
			{
				GUI.DrawTexture (new Rect (120, 80, 110, 110), lap3_Tex2D);
				PlayerPrefs.SetInt ("_kNumberOfLaps", 3);
				break;
			}
			
			}
			if (lapControl_int == 1) {
				leftButtonAlpha = 0.4f;
				rightButtonAlpha = 1.0f;
			}
			else if (lapControl_int == 3) {
				leftButtonAlpha = 1.0f;
				rightButtonAlpha = 0.4f;
			}
			else {
				leftButtonAlpha = 1.0f;
				rightButtonAlpha = 1.0f;
			}
			color = GUI.color;
			color.a = rightButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (265, 16, 50, 64), string.Empty, rightBtnStyle)) {
				if (lapControl_int < 3) {
					lapControl_int++;
				}
			}
			color = GUI.color;
			color.a = leftButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (30, 15, 50, 64), string.Empty, leftBtnStyle)) {
				if (lapControl_int > 1) {
					lapControl_int--;
				}
			}
			if (GUI.Button (new Rect (15, 85, 290, 160), string.Empty, GUIStyle.none)) {
				winLap = false;
				winTrack = false;
				winTimer = false;
				winColor = true;
			};
		}
		else if (windowID == 3) {
			Color color = GUI.color;
			color.a = 0.88f;
			GUI.color = color;
			switch (carColor_int) {
			case 1 : 
			{
				// The Body object's first material is retextured every frame while this window is
				// open, so the preview follows the arrows at once.
				GameObject.Find ("Body").renderer.materials [0].mainTexture = blue_Texture;
				PlayerPrefs.SetInt ("_kCarColor", 1);
				break;
			}
			
			case 2 : 
			{
				// Colors 2 to 6 show a locked alert over the preview, yet their number is still
				// stored.
				GUI.DrawTexture (new Rect (40, 70, 270, 175), lockedAlert_tex2D);
				GameObject.Find ("Body").renderer.materials [0].mainTexture = black_Texture;
				PlayerPrefs.SetInt ("_kCarColor", 2);
				break;
			}
			
			case 3 : 
			{
				GUI.DrawTexture (new Rect (40, 70, 270, 175), lockedAlert_tex2D);
				GameObject.Find ("Body").renderer.materials [0].mainTexture = yellow_Texture;
				PlayerPrefs.SetInt ("_kCarColor", 3);
				break;
			}
			
			case 4 : 
			{
				GUI.DrawTexture (new Rect (40, 70, 270, 175), lockedAlert_tex2D);
				GameObject.Find ("Body").renderer.materials [0].mainTexture = silver_Texture;
				PlayerPrefs.SetInt ("_kCarColor", 4);
				break;
			}
			
			case 5 : 
			{
				GUI.DrawTexture (new Rect (40, 70, 270, 175), lockedAlert_tex2D);
				GameObject.Find ("Body").renderer.materials [0].mainTexture = cryan_Texture;
				PlayerPrefs.SetInt ("_kCarColor", 5);
				break;
			}
			
			case 6 : 
			{
				GUI.DrawTexture (new Rect (40, 70, 270, 175), lockedAlert_tex2D);
				GameObject.Find ("Body").renderer.materials [0].mainTexture = pink_Texture;
				PlayerPrefs.SetInt ("_kCarColor", 6);
				break;
			}
			
			}
			color = GUI.color;
			color.a = 1.0f;
			GUI.color = color;
			if (carColor_int == 1) {
				leftButtonAlpha = 0.4f;
				rightButtonAlpha = 1.0f;
			}
			else if (carColor_int == 6) {
				leftButtonAlpha = 1.0f;
				rightButtonAlpha = 0.4f;
			}
			else {
				leftButtonAlpha = 1.0f;
				rightButtonAlpha = 1.0f;
			}
			color = GUI.color;
			color.a = rightButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (265, 16, 50, 64), string.Empty, rightBtnStyle)) {
				if (carColor_int < 6) {
					carColor_int++;
				}
			}
			color = GUI.color;
			color.a = leftButtonAlpha;
			GUI.color = color;
			if (GUI.Button (new Rect (30, 15, 50, 64), string.Empty, leftBtnStyle)) {
				if (carColor_int > 1) {
					carColor_int--;
				}
			}
			// Tapping a locked color opens an external URL; tapping color 1 does nothing.
			if (GUI.Button (new Rect (15, 85, 290, 160), string.Empty, GUIStyle.none)) {
				if (carColor_int != 1) {
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dormetor.racerally");
				}
			};
		}
	}
	/// <summary>
	/// Turns on the LoadingScreen texture so it covers the scene while destroyObjects removes props
	/// and gotoLevel loads the next scene.
	/// </summary>
	public virtual void loadingAnimation ()
	{
		GameObject loadingScreen = GameObject.Find ("LoadingScreen");
		((GUITexture) loadingScreen.GetComponent (typeof(GUITexture))).enabled = true;
		destroyObjects ();
		StartCoroutine_Auto (gotoLevel ());
	}
	public virtual IEnumerator gotoLevel ()
	{
		(this.gameObject.GetComponent<TrackSelectionScript> ()).enabled = false;
		// Timer option 0 loads one scene and any other value loads the other. Each branch yields a
		// frame before the async load, collects garbage around it, then waits before the coroutine
		// ends.
		if (timerControl_int == 0) {
			System.GC.Collect ();
			yield return null;
			Application.LoadLevelAsync ("6_RG2_AI_LowCPU");
			System.GC.Collect ();
			yield return new WaitForSeconds(4.5f);
		}
		else {
			System.GC.Collect ();
			yield return null;
			print ("====> Loading - 4_RG2");
			Application.LoadLevelAsync ("4_RG2");
			yield return new WaitForSeconds(2.0f);
			System.GC.Collect ();
			yield return new WaitForSeconds(3.2f);
		}
	}
	/// <summary>
	/// Removes the named menu-scene objects right away and keeps SceneAudio alive through the
	/// coming scene load.
	/// </summary>
	public virtual void destroyObjects ()
	{
		Destroy (GameObject.Find ("catamount"));
		Destroy (GameObject.Find ("Point light"));
		Destroy (GameObject.Find ("Directional light"));
		Destroy (GameObject.Find ("Spotlight"));
		Destroy (GameObject.Find ("Plane"));
		DontDestroyOnLoad (GameObject.Find ("SceneAudio"));
	}
	public virtual void Main ()
	{
	}
}
