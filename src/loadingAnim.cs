using UnityEngine;

[System.Serializable]
public class loadingAnim : MonoBehaviour
{
	public Texture2D menuTexture;
	public Texture2D menuLoadingTexture;
	private GUITexture t1;

	virtual public void Start()
	{
		t1 = (GUITexture)gameObject.GetComponent(typeof(GUITexture));
	}
	
	virtual public  void OnGUI()
	{
		if(Time.time%1.5f  < 0.5f )
			t1.texture = menuTexture;
		else
			t1.texture = menuLoadingTexture ;
	}
	
}
