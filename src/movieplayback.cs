/*
 * Records platform flags in PlayerPrefs, plays a full-screen movie, then loads the scene at build
 * index 1. Awake runs before Start, so isAndroid is set by the time Start picks the _kuseiAD value
 * that myAdController reads later.
 */
using System;
using UnityEngine;

[Serializable]
public class movieplayback : MonoBehaviour
{
    private bool useiAD;

    private bool isAndroid;

    public movieplayback()
    {
    }

    public virtual void Awake()
    {
        PlayerPrefs.SetInt("_kAdmobIphoneIsVisible", 0);
        PlayerPrefs.SetInt("_kiAdIsVisible", 0);
        TouchScreenKeyboard.autorotateToPortrait = false;
        TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
        TouchScreenKeyboard.autorotateToLandscapeLeft = false;
        TouchScreenKeyboard.autorotateToLandscapeRight = false;
        // Only iPhone and Android count as mobile. Every other platform stores 0 for both flags,
        // and isAndroid keeps its default false.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            PlayerPrefs.SetInt("_kUseMobileControls", 1);
            if (Application.platform == RuntimePlatform.Android)
            {
                PlayerPrefs.SetInt("_kIsPlayerAndroid", 1);
                isAndroid = true;
            }
            else
            {
                isAndroid = false;
                PlayerPrefs.SetInt("_kIsPlayerAndroid", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("_kUseMobileControls", 0);
            PlayerPrefs.SetInt("_kIsPlayerAndroid", 0);
        }
    }

    public virtual System.Collections.IEnumerator Start()
    {
        // Stores 1 only when not on Android and useiAD is true; every other case stores 0.
        if (!isAndroid)
            if (useiAD)
                PlayerPrefs.SetInt("_kuseiAD", 1);
            else
                PlayerPrefs.SetInt("_kuseiAD", 0);
        else
            PlayerPrefs.SetInt("_kuseiAD", 0);
        yield return new WaitForSeconds(0.8f);
        // CancelOnInput lets a touch end the movie early, and AspectFit keeps its proportions
        // inside the screen.
        Handheld.PlayFullScreenMovie(
            "dormetor_advert1.mp4",
            Color.black,
            FullScreenMovieControlMode.CancelOnInput,
            FullScreenMovieScalingMode.AspectFit);
        yield return new WaitForSeconds(0.05f);
        Application.LoadLevel(1);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
