/*
 * Seeds default steering, throttle and all-sounds values in PlayerPrefs at start, only for keys
 * that are absent, so saved choices are kept.
 */
using UnityEngine;

[System.Serializable]
public class Initial_PlayerPref_Values : MonoBehaviour
{
	public void Start()
	{
		if (!PlayerPrefs.HasKey ("_kSteerOption")) 
		{
			PlayerPrefs.SetInt ("_kSteerOption",12);
		}
		
		if (!PlayerPrefs.HasKey ("_kThrottleOption")) 
		{
			PlayerPrefs.SetInt ("_kThrottleOption",22);
		}
		
		if(!PlayerPrefs.HasKey ("_kAllSoundsOption")){
			PlayerPrefs.SetInt ("_kAllSoundsOption",1);
		}
	}
	
}
