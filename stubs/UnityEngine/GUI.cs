// Stand-in for Unity's API (UnityEngine), not Unity itself: immediate-mode GUI, GUI elements, art placeholders, camera,
// lights and renderers, with only the members the game's scripts call. Nothing is rendered: GUI keeps what a frame
// drew, in screen pixels from the top-left corner, for the host to show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Flare : Object { }

	public class GUISkin : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class GUIStyle
	{
		public string name;
		public static GUIStyle none = new GUIStyle { name = "none" };
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		// A screen point from the bottom-left corner.
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main { get { return Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Flare flare;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material() };
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = new Color(1, 1, 1, 1);
		public static GUISkin skin;

		internal static Vector2? click;
		internal static List<string> drawn = new List<string>();
		internal static List<Rect> windows = new List<Rect>(), lastWindows = new List<Rect>();
		static Rect? window, windowOnScreen;

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", position, style == null ? text : style.name);
			return Take(position) != null;
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("texture", position, image ? image.name : "none"); }

		public static void Label(Rect position, string text) { Draw("label", position, text); }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			var p = Take(position);
			if (p != null) value = leftValue + (rightValue - leftValue) * (p.Value.x - position.x) / position.width;
			Draw("slider", position, value.ToString("0.00"));
			return value;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Draw("window", clientRect, style.name);
			windows.Add((windowOnScreen = ToScreen(clientRect)).Value);
			window = clientRect;
			func(id);
			window = windowOnScreen = null;
			return clientRect;
		}

		// A GUI rect (inside the window being drawn, if any) in screen pixels.
		static Rect ToScreen(Rect r)
		{
			var corner = new Vector3(r.x + (window?.x ?? 0), r.y + (window?.y ?? 0), 0);
			var a = matrix.MultiplyPoint(corner);
			var b = matrix.MultiplyPoint(corner + new Vector3(r.width, r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static void Draw(string kind, Rect r, string what)
		{
			r = ToScreen(r);
			drawn.Add(string.Format("{0} at {1:0},{2:0} {3:0}x{4:0} {5}", kind, r.x, r.y, r.width, r.height, what));
		}

		// This frame's click in r's coordinates, if it lies in r; one control takes it. A window drawn on the last
		// frame takes the clicks on it, as it lies over the controls behind it.
		static Vector3? Take(Rect r)
		{
			if (click == null) return null;
			var owner = lastWindows.Where(w => w.Contains(click.Value)).Cast<Rect?>().FirstOrDefault();
			if (!Equals(owner, windowOnScreen)) return null;
			var p = matrix.InversePoint(click.Value);
			p = new Vector3(p.x - (window?.x ?? 0), p.y - (window?.y ?? 0), 0);
			if (!r.Contains(p)) return null;
			click = null;
			return p;
		}
	}
}
