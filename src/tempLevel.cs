/*
 * Waits one second after start, then loads scene index 3 through a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tempLevel : MonoBehaviour
{
	virtual public void Start()
	{
		StartCoroutine(LoadNewLevel());
	}
	
	 
	virtual public IEnumerator LoadNewLevel(){
		yield return new WaitForSeconds(1);

		Application.LoadLevel(3);
	}

}
