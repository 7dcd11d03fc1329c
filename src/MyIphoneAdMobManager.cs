using UnityEngine;

/// <summary>
/// Has no members, so attaching it adds no behaviour.
/// </summary>
public class MyIphoneAdMobManager : MonoBehaviour
{
	
	
}//class MyIphoneAdMobManager
