/*
 * Switches a GUITexture between two images by time: menuTexture for the first 0.5 s of every 1.5
 * s, then menuLoadingTexture for 1 s.
 */
using UnityEngine;

[System.Serializable]
public class loadingAnim : MonoBehaviour
{
	public Texture2D menuTexture;
	public Texture2D menuLoadingTexture;
	private GUITexture loadingScreenTexture;

	virtual public void Start()
	{
		loadingScreenTexture = (GUITexture)gameObject.GetComponent(typeof(GUITexture));
	}
	
	virtual public  void OnGUI()
	{
		if(Time.time%1.5f  < 0.5f )
			loadingScreenTexture.texture = menuTexture;
		else
			loadingScreenTexture.texture = menuLoadingTexture ;
	}
	
}
