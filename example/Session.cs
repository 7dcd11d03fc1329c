// The host's part of the Unity player for the game's scripts: a run of the game from one level, with the options
// --platform NAME, --screen WxH and --level N, driven by typed commands (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sets up one run in the constructor and then advances it one typed command at a time. The
/// constructor resets the engine's statics, applies the options, installs the levels and loads the
/// start level, in that order. Run turns wait, click, touch and key into engine frames, and suspend
/// and resume into pause messages. It also prints the preferences, the last frame's drawing or the
/// scene.
/// </summary>
public class Session
{
	readonly TextWriter output;

	public Session(string[] args, TextWriter output)
	{
		this.output = output;
		// Makes float.Parse and the printed numbers use a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Reload resets every static field to its first value, so it must come before the options,
		// which set Application.platform and the screen size.
		Engine.Reload(typeof(Car).Assembly);
		Engine.Out = output;
		var level = 0;
		// Options are read in pairs: a last option with no value is ignored, and an unknown one
		// throws.
		for (var i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			else if (args[i] == "--screen") { var size = args[i + 1].Split('x'); Screen.width = int.Parse(size[0]); Screen.height = int.Parse(size[1]); }
			else if (args[i] == "--level") level = int.Parse(args[i + 1]);
			else throw new ArgumentException("unknown option " + args[i]);
		}
		Levels.Use();
		Engine.Load(level);
	}

	public void Run(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case null: break;
			case "wait":
				// Seconds become 30 frames each, rounded: wait 1.5 runs 45 frames, and wait 0.01
				// runs none.
				for (var n = (int)Math.Round(float.Parse(w[1]) * 30); n > 0; n--) Engine.Frame(null, false);
				break;
			case "click":
			case "touch":
				Engine.Frame(new Vector2(float.Parse(w[1]), float.Parse(w[2])), w[0] == "touch");
				break;
			case "key":
				Engine.Frame(null, false, w.Skip(1).ToArray());
				break;
			case "suspend":
			case "resume":
				Engine.Pause(w[0] == "suspend");
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.values) output.WriteLine(p.Key + " = " + p.Value);
				break;
			case "screen":
				// Holds what OnGUI drew in the last frame; each frame clears it before its GUI
				// pass.
				GUI.drawn.ForEach(output.WriteLine);
				foreach (var c in Engine.scene.SelectMany(g => g.components))
				{
					if (c is GUITexture t && t.enabled) output.WriteLine("guitexture " + c.gameObject.name + " " + Name(t.texture));
					if (c is GUIText x && x.enabled) output.WriteLine("guitext " + c.gameObject.name + " \"" + x.text + "\" " + Name(x.font));
				}
				break;
			case "objects":
				output.WriteLine("level " + Application.loadedLevel + " time " + Time.time.ToString("0.00") + " timescale " + Time.timeScale + " skybox " + Name(RenderSettings.skybox));
				foreach (var g in Engine.scene)
					output.WriteLine(g.name + " " + g.transform.position + ": " + string.Join(", ", g.components.Where(c => !(c is Transform)).Select(Describe)));
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// Null and destroyed objects both convert to false and print as none.
	/// </summary>
	static string Name(UnityEngine.Object o) { return o ? o.name : "none"; }

	static string Describe(Component c)
	{
		var s = c.GetType().Name + (c is Behaviour b ? b.enabled ? " on" : " off" : "");
		if (c is Light l) s += " " + l.intensity.ToString("0.0") + " " + Name(l.flare);
		if (c is Camera cam) s += " " + cam.rect;
		if (c is Renderer r) s += " " + Name(r.materials[0].mainTexture);
		return s;
	}
}
