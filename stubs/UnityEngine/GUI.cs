// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle): controls are listed, not drawn.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static int depth;
		public static bool changed;
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static string TextField(Rect position, string text) { return text; }
		public static int Toolbar(Rect position, int selected, Texture[] images) { return selected; }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}

	public static class GUILayout
	{
		public static void Space(float pixels) { }
		public static void Label(string text) { }
		public static bool Button(string text) { return false; }
		public static string TextField(string text, int maxLength) { return text; }
	}
}
