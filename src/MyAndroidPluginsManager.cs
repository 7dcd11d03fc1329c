/*
 * After a 0.1 second wait, reads PlayerPrefs flags to decide whether to spawn an AdMob prefab.
 * When mobile controls are on, it spawns the Android or the iPhone prefab according to the
 * platform flag and that platform's toggle. Otherwise it destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class MyAndroidPluginsManager : MonoBehaviour
{
	public Transform Admob_Android_prefab;
	public Transform Admob_Iphone_prefab;
	public bool	useAdmobAndroid = false;
	public bool	useAdmobIPhone = false;
	
	
	// Use this for initialization
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.1f);

		if(PlayerPrefs.GetInt("_kUseMobileControls") == 1)
		{			
			// Any value other than 1 takes the iPhone branch, including a missing key, which
			// GetInt reads as 0.
			if(PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
			{
				#region Initiate_Admob
				if(useAdmobAndroid)
				{
					Instantiate(Admob_Android_prefab, Vector3.zero, Quaternion.identity);			
				}//if(useAdmobAndroid)
				#endregion Initiate_Admob

			}//if(PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
			else
			{
				#region Initiate_Admob
				if(useAdmobIPhone)
				{
					Instantiate(Admob_Iphone_prefab, Vector3.zero, Quaternion.identity);			
				}//if(useAdmobIPhone)
				#endregion Initiate_Admob

			}

		}//if(PlayerPrefs.GetInt("_kUseMobileControls") == 1)			
		else
		{			
			Destroy(this.gameObject);
		}//else
				
	}//	IEnumerator Start ()

}
