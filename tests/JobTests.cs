using Xunit;

public class JobTests
{
	[Fact]
	public void FirstRunDefaults()
	{
		var prefs = new Play().Do("wait 0.1", "prefs");
		Assert.Contains("_kSteerOption = 12", prefs);
		Assert.Contains("_kThrottleOption = 22", prefs);
		Assert.Contains("_kAllSoundsOption = 1", prefs);
	}
}
