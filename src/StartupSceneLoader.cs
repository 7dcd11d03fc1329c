/*
 * Forces a garbage collection, waits one second, loads the scene at build index 2, then destroys
 * the object named Main Camera and itself.
 */
using System;
using UnityEngine;

[Serializable]
public class StartupSceneLoader : MonoBehaviour
{
    public StartupSceneLoader()
    {
    }

    public virtual System.Collections.IEnumerator Start()
    {
        GC.Collect();
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(2);
        UnityEngine.Object.Destroy(GameObject.Find("Main Camera"));
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
