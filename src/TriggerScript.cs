/*
 * Holds a single static flag, finishedLap, shared by all instances.
 */
using UnityEngine;

[System.Serializable]
public class TriggerScript : MonoBehaviour
{
	public static bool finishedLap;
}
