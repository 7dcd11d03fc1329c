using UnityEngine;

public class MyAndroidAdMobManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Android_Initiate_Admob();
		// Called by name, so renaming Admob_refreshAd breaks the refresh without a compile error.
		// The first refresh comes after 5 seconds, then one every 20.
		InvokeRepeating("Admob_refreshAd",5, 20);
	}//void Start()

	
	//Create Admob's AD banner
	void Android_Initiate_Admob()
	{
		createBanner();
	}//void Android_Initiate_Admob()

	
#region Admob_code
	
	void createBanner()
	{
		AdMobAndroid.init(Set_Ad_Identifiers_v2._Admob_android_id);// Use the correct Banner ID
		AdMobAndroid.createBanner( AdMobAndroidAd.smartBanner , AdMobAdPlacement.BottomCenter );
	}//void createBanner()

	void OnApplicationPause( bool isPaused )
	{	if(!isPaused)
			createBanner();// recreate ads if the app is brought back from suspended state
	}//OnApplicationPause()

	void Admob_refreshAd()
	{
		AdMobAndroid.refreshAd();
	}//void Admob_refreshAd()

	
	
#endregion Admob_code
	
	
	
}//class MyAndroidAdMobManager
