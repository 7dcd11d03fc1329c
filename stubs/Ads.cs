// Stand-ins for the ad plug-ins (AdMob, Chartboost) that the scripts call, not the SDKs: no ad network is reached
// and nothing shows an ad. Each call logs what it was asked.
using System;
using UnityEngine;

public class AdmobAd
{
	public static AdmobAd Instance() { return new AdmobAd(); }
	public void LoadInterstitialAd() { Debug.Log("AdmobAd: LoadInterstitialAd"); }
}

public class ChartboostAd
{
	public static ChartboostAd Instance()
	{
		Debug.Log("ChartboostAd: Instance");
		return new ChartboostAd();
	}
}

public class ChartboostAdAndroid
{
	public static ChartboostAdAndroid Instance() { return new ChartboostAdAndroid(); }

	// As the SDK answers with no network.
	public void LoadInterstitialAd(string location, bool show)
	{
		Debug.Log("ChartboostAdAndroid: LoadInterstitialAd " + location + " " + show);
		ChartboostAdAgent.FailedToReceiveAdInterstitial(location, "no network");
	}
}

public static class ChartboostAdAgent
{
	public static event Action OnReceiveAdMoreApps, OnPresentScreenMoreApps, OnDismissScreenMoreApps, OnLeaveApplicationMoreApps, OnAdMoreAppsClicked;
	public static event Action<string> OnFailedToReceiveAdMoreApps, OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial,
		OnLeaveApplicationInterstitial, OnAdInterstitialClicked;
	public static event Action<string, string> OnFailedToReceiveAdInterstitial;

	internal static void FailedToReceiveAdInterstitial(string location, string error)
	{
		if (OnFailedToReceiveAdInterstitial != null) OnFailedToReceiveAdInterstitial(location, error);
	}
}

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static void init(string publisherId) { Debug.Log("AdMobAndroid: init " + publisherId); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMobAndroid: createBanner " + type + " " + placement); }
	public static void refreshAd() { Debug.Log("AdMobAndroid: refreshAd"); }
}
