/*
 * Draws an options screen with immediate-mode GUI where the player sets sound, steering and
 * throttle input, and a music setting, all stored in PlayerPrefs. Start reads each setting into
 * private fields, or seeds a default. OnGUI then scales a 480x320 layout to the screen, draws the
 * category buttons through theOptionsMenu and opens one window. DoMyWindow branches on that
 * window's ID to edit the fields and write them back. The three win flags act as a tab selection.
 * Update lifts the buttons and the camera viewport while the ad key says an ad is visible, and
 * Done hands control back to PauseMenuScript by toggling enabled flags.
 */
using UnityEngine;

[System.Serializable]
public class OptionsScript : MonoBehaviour
{
	/// <summary>
	/// Cached copies of PlayerPrefs values; these fields are the live state the windows edit and
	/// write back.
	/// </summary>
	private float sfxPlayerSliderValue;
	private float musicVolumeSliderValue;
	
	private float motionSensor_steer_SliderValue;
	private float motionSensor_throttle_SliderValue;
	
	public Texture2D ttexture;
	public Texture2D onTexture;
	public Texture2D offTexture;
	public Texture2D steeringTexture;
	public Texture2D accelerometerTexture;
	public Texture2D stickTexture;
	public Texture2D paddleTexture;
	
	public Texture2D WaringTexture;
	
	/// <summary>
	/// Arrow button opacity: 0.4 dims the arrow that cannot move the value further, and 1 is full.
	/// </summary>
	private float steerRightButtonAlpha = 1f;
	private float steerLeftButtonAlpha = 1f;
	private float throttleRightButtonAlpha = 1f;
	private float throttleLeftButtonAlpha = 1f;
	private float allSoundsLeftButtonAlpha = 1f;
	private float allSoundsRightButtonAlpha = 1f;
	
	
	/// <summary>
	/// Current selection codes: steering 11 to 13, throttle 21 to 23, all sounds and music 0 or 1,
	/// matching the switch cases in DoMyWindow.
	/// </summary>
	private int steerControl_int;
	private int throttleControl_int;
	private int allSoundsControl_int;
	private int musicControl_int;


	/// <summary>
	/// OnGUI opens a window only for the first true flag in this order, and no window is open until
	/// a category button is clicked.
	/// </summary>
	private bool winSounds = false, winControls = false, winIpod = false;
	
	public GUIStyle customGuiStyle_sounds;
	public GUIStyle customGuiStyle_controls;
	public GUIStyle customGuiStyle_done;
	
	public GUIStyle customGuiStyle_ipod;
	public GUIStyle customGuiStyle_open;
	
	public GUIStyle rightBtnStyle;
	public GUIStyle leftBtnStyle;
	
	
	public GUIStyle GuiStyleWindow_sounds;
	public GUIStyle GuiStyleWindow_controls;
	public GUIStyle GuiStyleWindow_ipod;
	
	public GUISkin selected_GUISkin;
	
	public float heightscale = 2.5f;
	private bool isAndroid;
	/// <summary>
	/// Vertical offset in layout units: 30 while an ad is visible and 0 otherwise. Update sets it,
	/// and theOptionsMenu subtracts it from the buttons' y.
	/// </summary>
	private int iAD_height_gap;
	
	virtual public void Start()
	{
		AdmobAd.Instance().LoadInterstitialAd();
		
		isAndroid = false;
		iAD_height_gap=0;
		
		// The platform must be known before the first OnGUI, because it decides the button layout
		// and what window 2 shows.
		checkPlatform();
		GetDataFromPlayerPrefs();
		winSounds = false;
	}
	
	virtual public void checkPlatform()
	{
		// If the key is missing, isAndroid keeps the false set in Start; any stored value other
		// than 1 also means not Android.
		if(PlayerPrefs.HasKey ("_kIsPlayerAndroid"))
		{
			if(PlayerPrefs.GetInt ("_kIsPlayerAndroid") == 1)
				isAndroid = true;
			else
				isAndroid = false;
		}
	}
	
	
	/// <summary>
	/// Each setting is read if present; otherwise it gets a default that is saved at once, so later
	/// reads find the key. Defaults are music setting 0, all sounds 1, music volume 0.6, effects 1,
	/// steering 12, throttle 22 and both sensor multipliers 1.
	/// </summary>
	virtual public void GetDataFromPlayerPrefs()
	{
		if(PlayerPrefs.HasKey ("_kIpodControlOption")){
			musicControl_int = PlayerPrefs.GetInt ("_kIpodControlOption");
		}else{
			musicControl_int = 0;
			PlayerPrefs.SetInt ("_kIpodControlOption", 0);
		}
		
		if(PlayerPrefs.HasKey ("_kAllSoundsOption")){
			allSoundsControl_int = PlayerPrefs.GetInt ("_kAllSoundsOption");
		}else{
			allSoundsControl_int = 1;
			PlayerPrefs.SetInt ("_kAllSoundsOption", 1);
		}
		
		
		if(PlayerPrefs.HasKey ("_kMusicVolume")){
			musicVolumeSliderValue = PlayerPrefs.GetFloat ("_kMusicVolume");
		}else{
			musicVolumeSliderValue = 0.6f;
			PlayerPrefs.SetFloat ("_kMusicVolume",0.6f);
		}
		if(PlayerPrefs.HasKey ("_kSfxVolume")){
			sfxPlayerSliderValue = PlayerPrefs.GetFloat ("_kSfxVolume");
		}else{
			sfxPlayerSliderValue = 1f;
			PlayerPrefs.SetFloat ("_kSfxVolume",1f);
		}
		
		
		if(PlayerPrefs.HasKey ("_kSteerOption")){
			steerControl_int = PlayerPrefs.GetInt ("_kSteerOption");
		}else{
			steerControl_int = 12;
			PlayerPrefs.SetInt ("_kSteerOption",12);
		}
		if(PlayerPrefs.HasKey ("_kThrottleOption")){
			throttleControl_int = PlayerPrefs.GetInt ("_kThrottleOption");
		}else{
			throttleControl_int = 22;
			PlayerPrefs.SetInt ("_kThrottleOption",22);
		}
		
		if(PlayerPrefs.HasKey ("_kMotionSensor_steerValue")){
			motionSensor_steer_SliderValue = PlayerPrefs.GetFloat("_kMotionSensor_steerValue");
		}else{
			motionSensor_steer_SliderValue = 1f;
			PlayerPrefs.SetFloat("_kMotionSensor_steerValue",1f);
		}
		if(PlayerPrefs.HasKey ("_kMotionSensor_throttleValue")){
			motionSensor_throttle_SliderValue = PlayerPrefs.GetFloat("_kMotionSensor_throttleValue");
		}else{
			motionSensor_throttle_SliderValue = 1f;
			PlayerPrefs.SetFloat("_kMotionSensor_throttleValue",1f);
		}
	}
	
	/// <summary>
	/// Draws the row of category buttons in layout units. A click selects one window and clears the
	/// other two flags; the Android row has no music button, so its three buttons are spaced
	/// differently.
	/// </summary>
	virtual public void theOptionsMenu()
	{
		
		if(!isAndroid )
		{
			
			if(GUI.Button(new Rect(5,200-iAD_height_gap,115,135),string.Empty,customGuiStyle_sounds))
			{
				winControls = false;        
				winSounds = true;
				winIpod = false;
			}
			
			if(GUI.Button(new Rect( 125,200-iAD_height_gap,115,135),string.Empty,customGuiStyle_controls))
			{
				winSounds = false;
				winControls = true;
				winIpod = false;
			}
			
			
			if(GUI.Button(new Rect( 245,200-iAD_height_gap,115,135),string.Empty,customGuiStyle_ipod))
			{
				winSounds = false;
				winControls = false;
				winIpod = true;
			}
			
			if(GUI.Button(new Rect(365,200-iAD_height_gap,115,135),string.Empty,customGuiStyle_done))
			{		 
				// Done re-enables PauseMenuScript and disables this component, finding both on the
				// object named _ScriptsObject, which must exist under that name.
				GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=true;
				GameObject.Find ("_ScriptsObject").GetComponent<OptionsScript>().enabled=false;
			}
		}
		else
		{
			if(GUI.Button(new Rect(40,225-iAD_height_gap,115,135),string.Empty,customGuiStyle_sounds))
			{
				winControls = false;        
				winSounds = true;
				winIpod = false;
			}
			
			if(GUI.Button(new Rect( 180,225-iAD_height_gap,115,135),string.Empty,customGuiStyle_controls))
			{
				winSounds = false;
				winControls = true;
				winIpod = false;
			}
			
			if(GUI.Button(new Rect(330,225-iAD_height_gap,115,135),string.Empty,customGuiStyle_done))
			{		 
				GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=true;
				GameObject.Find ("_ScriptsObject").GetComponent<OptionsScript>().enabled=false;
			}
		
		}
		
		
	}
	
	
	virtual public void OnGUI() {
		
		
		GUI.skin = selected_GUISkin;
		
		// The background is drawn before the matrix is set, so it fills the real screen unscaled.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),ttexture);
		
		
		// Example: on a 960x640 screen both ratios are 2, so a layout rect at (125,200) is drawn
		// at (250,400).
		float toScreenRatioX = Screen.width/ 480f;
		float toScreenRatioY = Screen.height/ 320f;
		
		GUI.matrix = Matrix4x4.TRS( new Vector3( 0, 0, 0 ), Quaternion.identity, new Vector3( toScreenRatioX, toScreenRatioY , 1 ));
		
		theOptionsMenu();
		
		
		// The window ID chosen here picks the branch in DoMyWindow; all three windows share one
		// rect.
		if(winSounds)
			GUI.Window(0, new Rect(80, 20, 320, 220),DoMyWindow,string.Empty,GuiStyleWindow_sounds);
		else if(winControls)	
			GUI.Window(1, new Rect(80, 20, 320, 220),DoMyWindow,string.Empty,GuiStyleWindow_controls);
		else if(winIpod)	
			GUI.Window(2, new Rect(80, 20, 320, 220),DoMyWindow,string.Empty,GuiStyleWindow_ipod);
		
	}
	
	
	
	/// <summary>
	/// GUI.Window calls this with the ID from OnGUI, and rects inside are relative to the window.
	/// While the sounds or controls window is open, the current choice is redrawn and saved to
	/// PlayerPrefs every frame, so no separate save step is needed.
	/// </summary>
	virtual public void DoMyWindow(int windowID) {
		
		
		if(windowID == 0)
		{
			
			
			// Values other than 0 or 1 draw nothing and leave the audio pause state as it was.
			switch (allSoundsControl_int)
			{
			case 0:
				{
					GUI.DrawTexture(new Rect(135,33,65.3f,64),offTexture);
					PlayerPrefs.SetInt("_kAllSoundsOption",0);
					// Pausing the AudioListener silences all game audio at once; this is reapplied
					// every frame the window is open.
					AudioListener.pause = true;
				}
				break;
			case 1:
				{
					GUI.DrawTexture(new Rect(135,33,65.3f,64),onTexture);
					PlayerPrefs.SetInt("_kAllSoundsOption",1);
					AudioListener.pause = false;
				}
				break;
			}
			
			
			// The arrow pointing past the current end of the range is dimmed. It still takes
			// clicks, but the guarded assignments make such a click do nothing.
			if(allSoundsControl_int == 0){
				allSoundsLeftButtonAlpha = 0.4f;
				allSoundsRightButtonAlpha = 1;
			}else if(allSoundsControl_int == 1){
				allSoundsLeftButtonAlpha = 1;
				allSoundsRightButtonAlpha = 0.4f;
			}
			
			// GUI.color alpha applies to every later control, so it is set before each button and
			// reset to 1 after the arrows.
			Color color = GUI.color;
			color.a = allSoundsRightButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(230,33,50,64),string.Empty, rightBtnStyle))
				if(allSoundsControl_int == 0)
					allSoundsControl_int = 1;
			
			color = GUI.color;
			color.a = allSoundsLeftButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(40,33,50,64),string.Empty, leftBtnStyle))
				if(allSoundsControl_int == 1)
					allSoundsControl_int = 0;
			
			
			color = GUI.color;
			color.a = 1;
			GUI.color = color;
			
			
			// The sliders keep values within 0..1, and each value is saved every frame, not only
			// when it changes.
			musicVolumeSliderValue = GUI.HorizontalSlider(new Rect (90,135,190,40), musicVolumeSliderValue, 0f,1f);
			PlayerPrefs.SetFloat("_kMusicVolume",musicVolumeSliderValue);
			
			sfxPlayerSliderValue = GUI.HorizontalSlider(new Rect (90,180,190,40), sfxPlayerSliderValue, 0f,1f);
			PlayerPrefs.SetFloat("_kSfxVolume",sfxPlayerSliderValue);
		}
		
		
		
		else if(windowID == 1)
		{
			// Each steering case draws its icon and saves its code; arrows step the value between
			// 11 and 13, and the new icon appears next frame because this switch has already run.
			switch (steerControl_int)
			{
			case 11: 
				{
					GUI.DrawTexture(new Rect(130,33,65.3f,64),stickTexture);
					PlayerPrefs.SetInt("_kSteerOption",11);
				}
				break;
				
			case 12: 
				{
					GUI.DrawTexture(new Rect(125,29,85,85),steeringTexture);
					PlayerPrefs.SetInt("_kSteerOption",12);
				}
				break;
				
			case 13: 
				{
					GUI.DrawTexture(new Rect(130,31,70,70),accelerometerTexture);
					PlayerPrefs.SetInt("_kSteerOption",13);
				}
				break;
			}
			
			
			// The multiplier applies only to steering 13. The reset button shows it as a percent,
			// for example 1.25 gives "[Reset]  125%", and sets it back to 1; the slider keeps it
			// within 0.5..1.5.
			if(steerControl_int == 13){
				string reset_text = string.Concat("[Reset]  ",(motionSensor_steer_SliderValue *100).ToString("F0"),"%");
				if(GUI.Button(new Rect(115,33,95,20),reset_text))
					motionSensor_steer_SliderValue = 1f;
				
				motionSensor_steer_SliderValue = GUI.HorizontalSlider(new Rect(95,83,130,30), motionSensor_steer_SliderValue, 0.5f,1.5f);
				PlayerPrefs.SetFloat("_kMotionSensor_steerValue",motionSensor_steer_SliderValue);
			}
			
			// At the middle value 12 both arrows stay bright; at 11 or 13 the arrow pointing past
			// the end is dimmed.
			if(steerControl_int == 11){
				steerLeftButtonAlpha = 0.4f;
				steerRightButtonAlpha = 1f;
			}if(steerControl_int == 12){
				steerLeftButtonAlpha = 1f;
				steerRightButtonAlpha = 1f;
			}if(steerControl_int == 13){
				steerLeftButtonAlpha = 1f;
				steerRightButtonAlpha = 0.4f;
			}
			
			Color color = GUI.color;
			color.a = steerRightButtonAlpha;
			GUI.color = color;
			// Right steps up and left steps down one code, never past 11 or 13.
			if(GUI.Button(new Rect(230,33,50,64),string.Empty, rightBtnStyle))
			{
				if(steerControl_int == 11)
					steerControl_int = 12;
				else if(steerControl_int == 12)
					steerControl_int = 13;
			}
			
			color = GUI.color;
			color.a = steerLeftButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(40,33,50,64),string.Empty, leftBtnStyle))
			{
				if(steerControl_int == 13)
					steerControl_int = 12;
				else if(steerControl_int == 12)
					steerControl_int = 11;
			}
			
			color = GUI.color;
			color.a = 1;
			GUI.color = color;
			
			
			
			// Throttle mirrors steering with codes 21 to 23, drawn lower in the window.
			switch (throttleControl_int)
				
			{
			case 21:  
				{
					GUI.DrawTexture(new Rect(125,130,65,65),stickTexture);
					PlayerPrefs.SetInt("_kThrottleOption",21);
				} 
				break;
				
			case 22:  
				{
					GUI.DrawTexture(new Rect(125,130,70,70),paddleTexture);
					PlayerPrefs.SetInt("_kThrottleOption",22);
				} 
				break;
				
			case 23:  
				{
					GUI.DrawTexture(new Rect(125,130,70,70),accelerometerTexture);
					PlayerPrefs.SetInt("_kThrottleOption",23);
				}
				break;
			}
			
			// Same reset button and 0.5..1.5 slider as the steering multiplier, stored under its
			// own key.
			if(throttleControl_int == 23){
				string reset_text = string.Concat("[Reset]  ",(motionSensor_throttle_SliderValue *100).ToString("F0"),"%");
				if(GUI.Button(new Rect(115,137,95,20),reset_text))
					motionSensor_throttle_SliderValue = 1f;
				
				motionSensor_throttle_SliderValue = GUI.HorizontalSlider(new Rect(95,185,130,30), motionSensor_throttle_SliderValue, 0.5f,1.5f);
				PlayerPrefs.SetFloat("_kMotionSensor_throttleValue",motionSensor_throttle_SliderValue);
				
			}
			
			if(throttleControl_int == 21){
				throttleLeftButtonAlpha = 0.4f;
				throttleRightButtonAlpha = 1f;
			}if(throttleControl_int == 22){
				throttleLeftButtonAlpha = 1f;
				throttleRightButtonAlpha = 1f;
			}if(throttleControl_int == 23){
				throttleLeftButtonAlpha = 1f;
				throttleRightButtonAlpha = 0.4f;
			}
			color = GUI.color;
			color.a = throttleRightButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(230,135,50,64),string.Empty, rightBtnStyle))
			{
				if(throttleControl_int == 21)
					throttleControl_int = 22;
				else if(throttleControl_int == 22)
					throttleControl_int = 23;
			}
			color = GUI.color;
			color.a = throttleLeftButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(40,135,50,64),string.Empty, leftBtnStyle))
			{
				if(throttleControl_int == 23)
					throttleControl_int = 22;
				else if(throttleControl_int == 22)
					throttleControl_int = 21;
			}
			color = GUI.color;
			color.a = 1;
			GUI.color = color;
		}
		
		
		else if(windowID == 2 && !isAndroid) 
		{
			// Unlike the sounds window, this setting is saved only when an arrow actually changes
			// it.
			switch (musicControl_int)
			{
			case 0:  
				GUI.DrawTexture(new Rect(135,33,65.3f,64),offTexture);
				break;
				
			case 1:  
				GUI.DrawTexture(new Rect(135,33,65.3f,64),onTexture);
				break;
			}
			
		
			
			// Reuses the all-sounds alpha fields; each window sets them before use, so no value
			// carries over between the two.
			if(musicControl_int == 0){
				allSoundsLeftButtonAlpha = 0.4f;
				allSoundsRightButtonAlpha = 1;
			}else if(musicControl_int == 1){
				allSoundsLeftButtonAlpha = 1;
				allSoundsRightButtonAlpha = 0.4f;
			}
			
			Color color = GUI.color;
			color.a = allSoundsRightButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(230,33,50,64),string.Empty, rightBtnStyle))
				if(musicControl_int == 0){
				musicControl_int = 1;
				PlayerPrefs.SetInt("_kIpodControlOption",1);
			}
			
			color = GUI.color;
			color.a = allSoundsLeftButtonAlpha;
			GUI.color = color;
			if(GUI.Button(new Rect(40,33,50,64),string.Empty, leftBtnStyle))
				if(musicControl_int == 1){
					musicControl_int = 0;
					PlayerPrefs.SetInt("_kIpodControlOption",0);
				}
			
			color = GUI.color;
			color.a = 1;
			GUI.color = color;
			
			 if(musicControl_int == 1 && GUI.Button(new Rect(105,105,120,32),string.Empty,customGuiStyle_open))
			{
				
			}
		}else if(windowID == 2 && isAndroid)
			GUI.DrawTexture(new Rect(70,80,180,50),WaringTexture);
	}
	
	/// <summary>
	/// Polls the ad key every frame. When it is 1, the camera viewport starts 8% up the screen and
	/// the buttons move up 30 layout units; when the key is absent, nothing changes.
	/// </summary>
	virtual public void Update()
	{
		if((PlayerPrefs.HasKey("_kiAdIsVisible")))
		{				
			Debug.Log("in has key");		
			if((PlayerPrefs.GetInt("_kiAdIsVisible")==1))
			{				
				iAD_height_gap=30;		
				
				Camera.main.rect=new Rect(0,0.08f,1,1);			
			}
			else
			{
				iAD_height_gap=0;		
				
				Camera.main.rect=new Rect(0,0,1,1);	
			}		
			
		}
	}

}
