//Stand-in of Unity's UnityEngine (not Unity): immediate-mode GUI and input, fed by the typed commands of Engine.
//What the input pass draws is the screen that `look` prints; buttons answer in that pass only.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static bool enabled = true;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static List<Vector2> groups = new List<Vector2>();

		static Rect OnScreen(Rect r)
		{
			foreach (Vector2 group in groups)
			{
				r.x += group.x;
				r.y += group.y;
			}
			return new Rect(r.x * matrix.m00 + matrix.m03, r.y * matrix.m11 + matrix.m13, r.width * matrix.m00, r.height * matrix.m11);
		}

		//By its text, or its style's texture where the text is blank.
		static void Draw(string kind, string text, GUIStyle style, Rect r)
		{
			bool blank = text.Trim().Length == 0 && style != null && style.normal.background != null;
			Draw(kind, blank ? style.normal.background.name : "\"" + text + "\"", r);
		}

		static void Draw(string kind, string what, Rect r)
		{
			if (Engine.inputPass)
				Engine.drawing.Add(kind + " " + what + " " + OnScreen(r));
		}

		static bool Hit(Rect r, Vector2 point)
		{
			Rect s = OnScreen(r);
			return point.x >= s.x && point.x < s.x + s.width && point.y >= s.y && point.y < s.y + s.height;
		}

		//True once, for the first button drawn under a tap.
		static bool Clicked(Rect r)
		{
			if (!enabled || !Engine.inputPass || Input.click == null || !Hit(r, Input.click.Value))
				return false;
			Input.click = null;
			return true;
		}

		public static void Label(Rect r, string text, GUIStyle style = null) { Draw("label", text, style, r); }

		public static void DrawTexture(Rect r, Texture image) { Draw("texture", image == null ? "none" : image.name, r); }

		public static bool Button(Rect r, string text, GUIStyle style = null)
		{
			Draw("button", text, style, r);
			return Clicked(r);
		}

		//True while a finger holds it.
		public static bool RepeatButton(Rect r, string text, GUIStyle style)
		{
			Draw("button", text, style, r);
			if (enabled && Engine.inputPass)
				foreach (Vector2 finger in Input.fingers)
					if (Hit(r, finger))
						return true;
			return Clicked(r);
		}

		public static bool Toggle(Rect r, bool value, string text, GUIStyle style)
		{
			Draw("toggle", text, style, r);
			return Clicked(r) ? !value : value;
		}

		public static string TextField(Rect r, string text)
		{
			if (Engine.inputPass && Input.typed != null)
			{
				text = Input.typed;
				Input.typed = null;
			}
			Draw("field", text, null, r);
			return text;
		}

		public static void BeginGroup(Rect r) { groups.Add(new Vector2(r.x, r.y)); }

		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }
	}

	public class GUIStyle
	{
		public static GUIStyle none = new GUIStyle();
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	//Fingers and taps are points of the 854 x 480 screen, top-left origin; touches report them bottom-left, as Unity does.
	public static class Input
	{
		public static bool multiTouchEnabled;
		internal static List<Vector2> fingers = new List<Vector2>();
		internal static Vector2? click;
		internal static string typed;
		internal static KeyCode? key;

		public static int touchCount { get { return multiTouchEnabled ? fingers.Count : System.Math.Min(1, fingers.Count); } }

		public static Touch GetTouch(int index)
		{
			return new Touch { position = new Vector2(fingers[index].x, Screen.height - fingers[index].y), phase = TouchPhase.Moved };
		}

		public static bool GetMouseButton(int button) { return button == 0 && (fingers.Count > 0 || click != null); }

		public static bool GetKeyDown(KeyCode code) { return key == code; }
	}
}
