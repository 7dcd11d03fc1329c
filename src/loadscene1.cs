/*
 * Stores 0 for the control option, waits three seconds and loads build index 2. It then yields a
 * frame, collects garbage, and destroys the Main Camera object and itself.
 */
using System;
using UnityEngine;

[Serializable]
public class loadscene1 : MonoBehaviour
{
    public loadscene1()
    {
    }

    public virtual System.Collections.IEnumerator Start()
    {
        PlayerPrefs.SetInt("_kIpodControlOption", 0);
        yield return new WaitForSeconds(3f);
        Application.LoadLevel(2);
        yield return null;
        GC.Collect();
        UnityEngine.Object.Destroy(GameObject.Find("Main Camera"));
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
