// Stand-in for UnityEngine's global services (Time, Random, Input, Screen, Application, AudioSource and
// the script attributes): plain state that the host sets and the scripts read, not Unity's code.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1;

		internal static void Set(float now, float delta, float real, int frame)
		{
			time = now; deltaTime = delta; realtimeSinceStartup = real; frameCount = frame;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);

		/// <summary>The host sets the seed to make a run repeat.</summary>
		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>The upper bound is included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1)); }
	}

	/// <summary>The host sets the state with the Set methods and mousePosition; a "Down" is true in the first frame that sees it held.</summary>
	public static class Input
	{
		static readonly Dictionary<string, bool> held = new Dictionary<string, bool>(), before = new Dictionary<string, bool>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static string typed = "";

		public static Vector3 mousePosition { get; set; }

		/// <summary>The characters typed in this frame, for the GUI's focused text field.</summary>
		public static string inputString { get; private set; } = "";

		public static void SetKey(string name, bool down) { held[name] = down; }
		public static void SetButton(string name, bool down) { held["button " + name] = down; }
		public static void SetMouseButton(int button, bool down) { held["mouse " + button] = down; }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void Type(string characters) { typed += characters; }

		static bool Held(string name) { bool v; return held.TryGetValue(name, out v) && v; }
		static bool Before(string name) { bool v; return before.TryGetValue(name, out v) && v; }

		public static bool GetKey(string name) { return Held(name); }
		public static bool GetButton(string name) { return Held("button " + name); }
		public static bool GetButtonDown(string name) { return Held("button " + name) && !Before("button " + name); }
		public static bool GetMouseButton(int button) { return Held("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return Held("mouse " + button) && !Before("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return !Held("mouse " + button) && Before("mouse " + button); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }

		internal static void BeginFrame() { inputString = typed; typed = ""; }

		internal static void EndFrame()
		{
			before.Clear();
			foreach (KeyValuePair<string, bool> pair in held) before[pair.Key] = pair.Value;
		}

		internal static void Reset()
		{
			held.Clear(); before.Clear(); axes.Clear();
			typed = inputString = "";
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, OSXWebPlayer, WindowsWebPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.RequestLoad(name); }

		public static void Quit() { Host.RequestQuit(); }

		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public sealed class RPC : Attribute { }
}
