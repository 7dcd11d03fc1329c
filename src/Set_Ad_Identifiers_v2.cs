using UnityEngine;

/// <summary>
/// Statics, so other scripts can read the id without an instance.
/// </summary>
public class Set_Ad_Identifiers_v2 : MonoBehaviour
{
	// The real banner id belongs to the publisher's AdMob account.
	public static string _Admob_android_id = "ADMOB_ANDROID_BANNER_ID";
}
