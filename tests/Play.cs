// A run of the game through the example's Session, as a player types it; what each call printed comes back.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine state lives in static stub fields, so the tests run one at a time.
/// </summary>
public class Play
{
	readonly StringWriter output = new StringWriter();
	readonly Session session;
	int seen;

	public Play(string options = "") { session = new Session(options.Split(' ', StringSplitOptions.RemoveEmptyEntries), output); }

	// What the game printed since the last call.
	public string Do(params string[] lines)
	{
		foreach (var line in lines) session.Run(line);
		// seen marks what was already returned, so each call gives only new output.
		var text = output.ToString().Substring(seen);
		seen += text.Length;
		return text;
	}

	// From the splash to the race as a player goes: New Game, the free timer mode, colour 1, Done.
	public static Play ToRace(string options = "")
	{
		var play = new Play(options);
		play.Do("wait 6", "click 100 130", "wait 0.1", "click 220 180", "wait 0.1", "click 450 40", "wait 0.2");
		return play;
	}

	// The race scene's pause menu, then its Options.
	public static Play Options()
	{
		var play = new Play("--level 4");
		play.Do("wait 0.1", "key escape", "wait 0.1", "click 80 180", "wait 0.1");
		return play;
	}

	/// <summary>
	/// Pieces minus one; e.g. "axbx" split on "x" gives 3 pieces, so 2.
	/// </summary>
	public static int Count(string text, string part) { return text.Split(part).Length - 1; }

	/// <summary>
	/// No match gives an empty string, which the timer tests read as "not yet counting".
	/// </summary>
	public static string Timer(string screen) { return Regex.Match(screen, "guitext _TrackTimer \"([^\"]*)\"").Groups[1].Value; }

	public static string Camera(string objects) { return Regex.Match(objects, @"Main_Camera (\([^)]*\))").Groups[1].Value; }
}
