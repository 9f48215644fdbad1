// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle): controls are listed, not drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUIStyle
	{
		public string name;
		/// <summary>
		/// Builds a new style holding only the name, whereas Unity's conversion from a string looks
		/// the name up among the current skin's styles.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	/// <summary>One control of a GUI pass, in screen pixels from the top left.</summary>
	public class GUIControl { public string kind; public Rect rect; public string text; }

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static int depth;
		public static bool changed;
		/// <summary>The controls of the last GUI pass: the screen.</summary>
		public static readonly List<GUIControl> controls = new List<GUIControl>();
		internal static int focus = -1, fields;
		internal static Vector2 origin, cursor;
		internal static float layoutWidth;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		internal static Rect Add(string kind, Rect local, string text)
		{
			Rect r = new Rect(local.x + origin.x, local.y + origin.y, local.width, local.height);
			controls.Add(new GUIControl { kind = kind, rect = r, text = text });
			return r;
		}

		static bool Released(Rect screen) { return Input.GetMouseButtonUp(0) && screen.Contains(Mouse); }

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		/// <summary>
		/// The style argument is not used here, whereas Unity draws the button with it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			bool hit = Released(Add("Button", position, text));
			if (hit) changed = true;
			return hit;
		}

		public static void Label(Rect position, string text) { Add("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text); }
		public static void Box(Rect position, string text) { Add("Box", position, text); }
		public static string TextField(Rect position, string text) { return TextField(position, text, int.MaxValue); }

		internal static string TextField(Rect position, string text, int maxLength)
		{
			Rect r = Add("TextField", position, text);
			int index = fields++;
			if (Input.GetMouseButtonDown(0) && r.Contains(Mouse)) focus = index;
			if (focus == index && Input.inputString != "")
			{
				foreach (char c in Input.inputString)
					text = c != '\b' ? text + c : text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				if (text.Length > maxLength) text = text.Substring(0, maxLength);
				controls[controls.Count - 1].text = text;
				changed = true;
			}
			return text;
		}

		public static int Toolbar(Rect position, int selected, Texture[] images)
		{
			float w = position.width / images.Length;
			for (int i = 0; i < images.Length; i++)
				if (Released(Add("Toolbar", new Rect(position.x + i * w, position.y, w, position.height), i.ToString())))
				{
					selected = i;
					changed = true;
				}
			return selected;
		}

		/// <summary>Lays the function's GUILayout controls down the window, under a 20 px title bar.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Vector2 keepOrigin = origin, keepCursor = cursor;
			float keepWidth = layoutWidth;
			origin = default(Vector2);
			Add("Window", clientRect, text);
			origin = new Vector2(clientRect.x, clientRect.y);
			cursor = new Vector2(6, 20);
			layoutWidth = clientRect.width - 12;
			func(id);
			origin = keepOrigin; cursor = keepCursor; layoutWidth = keepWidth;
			return clientRect;
		}

		/// <summary>
		/// This only shifts the origin, whereas Unity also clips whatever is drawn outside the
		/// group.
		/// </summary>
		public static void BeginGroup(Rect position) { groups.Push(origin); origin += new Vector2(position.x, position.y); }
		public static void EndGroup() { origin = groups.Pop(); }

		/// <summary>Starts a pass; a click anywhere takes the focus from the text field that had it.</summary>
		internal static void BeginPass()
		{
			controls.Clear(); groups.Clear();
			fields = 0; origin = default(Vector2);
			if (Input.GetMouseButtonDown(0)) focus = -1;
		}

		internal static void Reset() { BeginPass(); focus = -1; skin = null; depth = 0; changed = false; }
	}

	/// <summary>Stacks controls 20 px high, 4 px apart, down the current window.</summary>
	public static class GUILayout
	{
		static Rect Next()
		{
			// Every layout control gets a fixed 20 px height and the full window width, whereas
			// Unity sizes it from its content and style.
			Rect r = new Rect(GUI.cursor.x, GUI.cursor.y, GUI.layoutWidth, 20);
			GUI.cursor.y += 24;
			return r;
		}

		public static void Space(float pixels) { GUI.cursor.y += pixels; }
		public static void Label(string text) { GUI.Label(Next(), text); }
		public static bool Button(string text) { return GUI.Button(Next(), text); }
		public static string TextField(string text, int maxLength) { return GUI.TextField(Next(), text, maxLength); }
	}
}
