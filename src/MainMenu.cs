/*
 * A left click on NewGameImage hides the four menu textures, sets isAnimate, turns this component
 * off and turns TrackSelectionScript on.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	public static bool isAnimate;
	public virtual void Update ()
	{
		// HitTest gets mousePosition, which counts from the bottom-left corner, so pixelInset must
		// use that origin.
		if (Input.GetMouseButtonUp (0) && ((GUITexture) GameObject.Find ("NewGameImage").GetComponent (typeof(GUITexture))).HitTest (Input.mousePosition)) {
			isAnimate = true;
			((GUITexture) GameObject.Find ("NewGameImage").GetComponent (typeof(GUITexture))).enabled = false;
			((GUITexture) GameObject.Find ("AboutImage").GetComponent (typeof(GUITexture))).enabled = false;
			((GUITexture) GameObject.Find ("OptionsImage").GetComponent (typeof(GUITexture))).enabled = false;
			((GUITexture) GameObject.Find ("Advert_GUITexture").GetComponent (typeof(GUITexture))).enabled = false;
			(this.gameObject.GetComponent<TrackSelectionScript> ()).enabled = true;
			(this.gameObject.GetComponent<MainMenu> ()).enabled = false;
		}
	}
}
