/*
 * Escape sets timeScale to zero, disables Car and this script, and enables PauseMenuScript on
 * _ScriptsObject.
 */
using UnityEngine;

[System.Serializable]
public class NewGame : MonoBehaviour
{
	virtual public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 0f;
			GameObject.Find ("Car").GetComponent<Car>().enabled=false;
			GameObject.Find ("_ScriptsObject").GetComponent<PauseMenuScript>().enabled=true;
			enabled=false;
		}
	}
}
