// A run of the game through the example's Session, as a player types it; what each call printed comes back.
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	readonly StringWriter output = new StringWriter();
	readonly Session session;

	public Play(string options = "") { session = new Session(options.Split(' ', StringSplitOptions.RemoveEmptyEntries), output); }

	public string Do(params string[] lines)
	{
		var start = output.GetStringBuilder().Length;
		foreach (var line in lines) session.Run(line);
		return output.ToString().Substring(start);
	}
}
