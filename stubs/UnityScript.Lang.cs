// Stand-in for the UnityScript runtime library, not the library itself: the scripts only name its namespace.
namespace UnityScript.Lang
{
	public static class Extensions { }
}
