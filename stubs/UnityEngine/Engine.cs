// Stand-in for the Unity engine's player loop, not Unity's API: the host (example/) builds the levels, feeds input and
// runs frames through it, and it sends the scripts their messages (Awake, OnEnable, Start, Update, LateUpdate, OnGUI,
// OnDisable, OnApplicationPause) and runs their coroutines, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		public static string[] levels = new string[0];
		public static Action<int> BuildLevel;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		internal static int nextLevel = -1;
		static int frame;
		static readonly Dictionary<FieldInfo, object> first = new Dictionary<FieldInfo, object>();

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal float wake;
		}

		// A new player starts with every static field of its scripts and of the engine as it was first set, as Unity
		// reloads the scripting domain: a collection starts empty again.
		public static void Reload(Assembly scripts)
		{
			if (first.Count == 0)
				foreach (var f in new[] { scripts, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly))
					first[f] = f.GetValue(null);
			foreach (var p in first)
				p.Key.SetValue(null, p.Value is ICollection c && !(c is Array) ? Activator.CreateInstance(c.GetType()) : p.Value);
		}

		public static void Load(int level)
		{
			Application.loadedLevel = level;
			Debug.Log("Loaded level " + level + " " + levels[level]);
			BuildLevel(level);
		}

		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		// One frame of 1/30 s scaled time, with a click (screen pixels from the top-left corner), that click as a
		// touch ending there, and keys down.
		public static void Frame(Vector2? click, bool touch, params string[] keys)
		{
			frame++;
			Time.deltaTime = Time.timeScale / 30;
			Time.time += Time.deltaTime;
			Input.keys = keys;
			Input.touchList = touch ? new[] { new Touch { position = new Vector2(click.Value.x, Screen.height - click.Value.y), phase = TouchPhase.Ended } } : new Touch[0];
			Input.click = GUI.click = click;
			var all = Behaviours();
			foreach (var b in all)
				if (b && b.enabled && !b.started)
				{
					b.started = true;
					if (Send(b, "Start") is IEnumerator r) Run(b, r);
				}
			Each(all, "Update");
			foreach (var r in routines.ToArray())
				if (!r.owner || frame > r.frame && Time.time >= r.wake - 0.001f && !Step(r)) routines.Remove(r);
			Each(all, "LateUpdate");
			GUI.lastWindows = GUI.windows;
			GUI.windows = new List<Rect>();
			GUI.drawn.Clear();
			foreach (var b in all)
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.color = new Color(1, 1, 1, 1);
				if (b && b.enabled && b.started) Send(b, "OnGUI");
			}
			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (nextLevel >= 0)
			{
				foreach (var g in scene.ToArray()) if (!g.kept) Kill(g);
				var level = nextLevel;
				nextLevel = -1;
				Load(level);
			}
			Input.keys = new string[0];
			Input.touchList = new Touch[0];
			Input.click = GUI.click = null;
		}

		// The app goes to the background or comes back.
		public static void Pause(bool paused)
		{
			foreach (var b in Behaviours()) Send(b, "OnApplicationPause", paused);
		}

		static List<MonoBehaviour> Behaviours() { return scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		static void Each(List<MonoBehaviour> all, string message)
		{
			foreach (var b in all) if (b && b.enabled && b.started) Send(b, message);
		}

		// A message is sent to a method of that name, whatever its access; what the script throws is logged.
		internal static object Send(Component c, string message, params object[] args)
		{
			var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return m == null ? null : m.Invoke(c, args); }
			catch (TargetInvocationException e) { return Fail(e.InnerException, c, message); }
		}

		static object Fail(Exception e, Component c, string where)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + " (" + c.GetType().Name + "." + where + ")");
			return null;
		}

		// Runs to the first yield at once; goes on while its behaviour is disabled, ends with its object.
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Fail(e, r.owner, "coroutine");
				return false;
			}
			r.frame = frame;
			r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		static void Kill(Object o)
		{
			if (!o) return;
			var g = o as GameObject;
			foreach (var c in g != null ? g.components.ToArray() : new[] { (Component)o })
			{
				if (c is MonoBehaviour b && b.enabled) Send(b, "OnDisable");
				c.destroyed = true;
				if (g == null) c.gameObject.components.Remove(c);
			}
			if (g == null) return;
			g.destroyed = true;
			scene.Remove(g);
		}
	}
}
