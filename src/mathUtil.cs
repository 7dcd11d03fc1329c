/// <summary>
/// Converts minutes, seconds and milliseconds to milliseconds: 1, 2, 3 gives 62003.
/// </summary>
[System.Serializable]
public class mathUtil
{
	public static int min_sec_ms_TO_total_ms (int min, int sec, int ms)
	{
		return (min * 60 + sec) * 1000 + ms;
	}
}
