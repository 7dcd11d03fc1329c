/*
 * Instantiates ios_plugin_prefab only when the stored Android flag exists and is not 1. In
 * media-player mode that flag is the only condition. Otherwise _kuseiAD must also be 1, and no
 * object named _MyAdAdapterPrefab(Clone) may already exist.
 */
using System;
using UnityEngine;

[Serializable]
public class myAdController : MonoBehaviour
{
    private bool isAndroid;

    public Transform ios_plugin_prefab;

    public bool isMediaPlayerPrefab;

    private bool useiAD;

    public myAdController()
    {
    }

    public virtual System.Collections.IEnumerator Start()
    {
        if (isMediaPlayerPrefab)
            installMediaPlayerPrefab();
        else
        {
            // Starts from false so that a missing _kuseiAD key leaves ads off.
            useiAD = false;
            checkToUseiAD();
            // Waits one frame between reading the flag and searching the scene for an existing
            // clone.
            yield return null;
            installAd();
        }
    }

    public virtual void installMediaPlayerPrefab()
    {
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid") && PlayerPrefs.GetInt("_kIsPlayerAndroid") != 1)
            Instantiate(ios_plugin_prefab, Vector3.zero, Quaternion.identity);
    }

    public virtual void checkToUseiAD()
    {
        if (PlayerPrefs.HasKey("_kuseiAD"))
            if (PlayerPrefs.GetInt("_kuseiAD") == 1)
                useiAD = true;
            else
                useiAD = false;
    }

    public virtual void installAd()
    {
        // The name lookup skips instantiation when a matching object is already in the scene.
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid") && PlayerPrefs.GetInt("_kIsPlayerAndroid") != 1 && useiAD && !GameObject.Find("_MyAdAdapterPrefab(Clone)"))
            Instantiate(ios_plugin_prefab, Vector3.zero, Quaternion.identity);
    }

    public virtual void Main()
    {
    }
}
