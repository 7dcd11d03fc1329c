/*
 * Holds one static flag, gameOver, shared by all Car components.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{
	public static bool gameOver;
}
