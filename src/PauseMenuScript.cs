/*
 * Draws the pause menu with resume, options and exit buttons in a 480x320 layout scaled to the
 * screen. OnGUI starts the button routine as a coroutine on every GUI event. Resume restores the
 * time scale and re-enables the game and car scripts, options hands over to OptionsScript on the
 * same object, and exit loads scene 3. Screens switch by toggling components' enabled flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PauseMenuScript : MonoBehaviour
{
	
	public Texture2D ttexture;
	public GUIStyle customGuiStyle_resume;
	public GUIStyle customGuiStyle_options;
	public GUIStyle customGuiStyle_exit;
	private bool isAndroid;
	
	virtual public void Start()
	{
		AdmobAd.Instance().LoadInterstitialAd();
		isAndroid = false;
		checkPlatform();

		AdmobAd.Instance().LoadInterstitialAd();
		ChartboostAdAndroid.Instance().LoadInterstitialAd(null, false);
	}
	
	virtual public void checkPlatform()
	{
		if(PlayerPrefs.HasKey ("_kIsPlayerAndroid"))
		{
			if(PlayerPrefs.GetInt ("_kIsPlayerAndroid") == 1)
				isAndroid = true;
			else
				isAndroid = false;
		}
	}
	
	
	/// <summary>
	/// A coroutine runs up to its first yield inside StartCoroutine, so the buttons are drawn
	/// during the OnGUI call. Only exit yields, waiting one second after the scene load is
	/// requested.
	/// </summary>
	virtual public IEnumerator thePauseMenu()
	{
		if(isAndroid){
			// On Android the column shifts 300 layout units right.
			int addX =300;
			
			if(GUI.Button(new Rect(20 + addX,40,135,135), string.Empty,customGuiStyle_resume))
			{
				Time.timeScale = 1f;
				// The screen is kept awake only when both throttle 23 and steering 13 are chosen;
				// otherwise the system sleep setting applies.
				if(PlayerPrefs.GetInt ("_kThrottleOption") == 23 && PlayerPrefs.GetInt ("_kSteerOption") == 13)
					Screen.sleepTimeout = SleepTimeout.NeverSleep;
				else
					Screen.sleepTimeout = SleepTimeout.SystemSetting;
				
				// Resume re-enables NewGame and the Car component, then disables this menu; the
				// lookups depend on the scene object names.
				GameObject.Find ("_ScriptsObject").GetComponent<NewGame>().enabled=true;
				GameObject.Find ("Car").GetComponent<Car>().enabled=true;
				GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=false;
			}
			
			if(GUI.Button(new Rect(20 + addX,110,135,135), string.Empty,customGuiStyle_options))
			{				
				GameObject.Find ("_ScriptsObject").GetComponent<OptionsScript>().enabled=true;
				GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=false;
			}
			
			if(GUI.Button(new Rect(20 + addX,190,135,135), string.Empty,customGuiStyle_exit))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(3);
				yield return new WaitForSeconds(1f);
			}
			
				
		}else{
			if(GUI.Button(new Rect(20,40,135,135), string.Empty,customGuiStyle_resume))
			{
				Time.timeScale = 1f;
				if(PlayerPrefs.GetInt ("_kThrottleOption") == 23 && PlayerPrefs.GetInt ("_kSteerOption") == 13)
					Screen.sleepTimeout = SleepTimeout.NeverSleep;
				else
					Screen.sleepTimeout = SleepTimeout.SystemSetting;
				
				GameObject.Find ("_ScriptsObject").GetComponent<NewGame>().enabled=true;
				GameObject.Find ("Car").GetComponent<Car>().enabled=true;
				GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=false;
			}
			
			if(GUI.Button(new Rect(20,110,135,135), string.Empty,customGuiStyle_options))
			{				
				GameObject.Find ("_ScriptsObject").GetComponent<OptionsScript>().enabled=true;
				GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=false;
			}
			
			if(GUI.Button(new Rect(20,190,135,135), string.Empty,customGuiStyle_exit))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(3);
				yield return new WaitForSeconds(1f);
			}
		}
		
	}
	
	virtual public  void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),ttexture);
	
		
		float toScreenRatioX = Screen.width/ 480f; 
		float toScreenRatioY = Screen.height/ 320f;

		GUI.matrix = Matrix4x4.TRS( new Vector3( 0, 0, 0 ), Quaternion.identity, new Vector3( toScreenRatioX, toScreenRatioY , 1 ));

		StartCoroutine(thePauseMenu());

	}

}
