using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	public static bool isAnimate;
}
