// The host side of the stand-in engine: what Unity's player does around the scripts. It keeps the
// scene, runs the frame loop (messages, coroutines, Invoke, destroys, level loads) and clones prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static partial class Host
	{
		/// <summary>Seconds of game time that one frame lasts, before Time.timeScale.</summary>
		public static float step = 0.02f;
		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool HasQuit { get; private set; }
		public static event Action<string> LevelLoaded;
		public static event Action<GameObject> Spawned;
		public static event Action<GameObject> Destroyed;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string levelToLoad;
		static bool inFrame, quitRequested;
		static double clock, realClock;

		/// <summary>Empties the scene and puts time, input and every part of the stand-in back to its start.</summary>
		public static void Reset()
		{
			objects.Clear(); scenes.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear();
			Errors.Clear(); OpenedUrls.Clear();
			LevelLoaded = null; Spawned = null; Destroyed = null;
			levelToLoad = null; inFrame = quitRequested = HasQuit = false;
			clock = realClock = 0; step = 0.02f;
			Time.Set(0, 0, 0, 0); Time.timeScale = 1;
			UnityEngine.Random.seed = 0;
			Input.Reset();
			Screen.width = 1024; Screen.height = 768; Screen.showCursor = true;
			Application.platform = RuntimePlatform.LinuxPlayer; Application.loadedLevelName = "";
			ResetRendering(); ResetPhysics(); ResetGui(); ResetNetwork();
		}

		static partial void ResetRendering();
		static partial void ResetPhysics();
		static partial void ResetGui();
		static partial void ResetNetwork();
		static partial void StepPhysics();
		static partial void MouseEvents();
		static partial void RenderCameras();
		static partial void BeginGui();

		/// <summary>Keeps go (and its children) out of the scene, as a prefab that Instantiate clones.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		/// <summary>Registers the code that builds a scene, for Application.LoadLevel.</summary>
		public static void AddScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Clears the scene but what DontDestroyOnLoad kept, and builds the named scene.</summary>
		public static void LoadLevel(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Report(new ArgumentException("Level '" + name + "' is not registered")); return; }
			foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
			Application.loadedLevelName = name;
			build();
			LevelLoaded?.Invoke(name);
		}

		/// <summary>Runs one frame of step seconds.</summary>
		public static void Frame()
		{
			inFrame = true;
			// Each frame advances game time by the fixed step times timeScale, unlike Unity, where
			// deltaTime follows the real time the frame took.
			Time.Set((float)(clock += step * Time.timeScale), step * Time.timeScale, (float)(realClock += step), Time.frameCount + 1);
			Input.BeginFrame();
			foreach (GameObject go in objects.Where(g => !g.awake && !g.destroyed && !IsPrefabPart(g)).ToList()) Activate(go);
			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or
			// more times per frame to keep pace with its fixed timestep.
			foreach (MonoBehaviour b in Live()) Send(b, "FixedUpdate");
			StepPhysics();
			MouseEvents();
			foreach (MonoBehaviour b in Live()) Send(b, "Update");
			foreach (var call in invokes.Where(i => i.at <= clock).ToList())
			{
				invokes.Remove(call);
				if (call.owner) Call(call.owner, call.method);
			}
			foreach (Coroutine co in routines.ToList())
			{
				if (!co.owner) co.done = true;
				else if (!co.done && Time.frameCount > co.yieldFrame && !(co.waitingOn is YieldInstruction y && y.keepWaiting)) Resume(co);
			}
			routines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Live()) Send(b, "LateUpdate");
			RenderCameras();
			BeginGui();
			foreach (MonoBehaviour b in Live()) { GUI.changed = false; Send(b, "OnGUI"); }
			Input.EndFrame();
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				DestroyNow(o);
			}
			inFrame = false;
			if (quitRequested && !HasQuit)
			{
				HasQuit = true;
				foreach (MonoBehaviour b in Live()) Send(b, "OnApplicationQuit");
			}
			if (levelToLoad != null) { string name = levelToLoad; levelToLoad = null; LoadLevel(name); }
		}

		/// <summary>Runs frames for the given seconds of game time, or until the application quits.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / step - 1e-4); i > 0 && !HasQuit; i--) Frame();
		}

		internal static void RequestLoad(string name) { levelToLoad = name; }
		internal static void RequestQuit() { quitRequested = true; }

		internal static void Register(GameObject go, bool liveInFrame)
		{
			objects.Add(go);
			if (liveInFrame && inFrame) go.awake = true;
		}

		static bool IsPrefabPart(GameObject go) { return go.transform.root.gameObject.prefab; }

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !IsPrefabPart(g)); }

		/// <summary>The components of type T on the objects that have entered the scene.</summary>
		internal static List<T> LiveComponents<T>() where T : Component
		{
			return SceneObjects().Where(g => g.awake).SelectMany(g => g.components).OfType<T>().Where(c => !c.IsGone).ToList();
		}

		internal static List<MonoBehaviour> Live() { return LiveComponents<MonoBehaviour>().Where(b => b.enabled).ToList(); }

		static void Activate(GameObject go)
		{
			go.awake = true;
			foreach (Component c in go.components.ToList()) AwakeComponent(c);
		}

		internal static void AwakeComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			Send(b, "Awake");
			Send(b, "Main");
			if (b.enabled) Send(b, "OnEnable");
		}

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
				methods[(type, name)] = m;
			}
			return m;
		}

		/// <summary>Calls a message on one behaviour, if it has it; an IEnumerator result runs as a coroutine.</summary>
		internal static object Send(Behaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			object result = null;
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
			if (result is IEnumerator routine && b is MonoBehaviour mb) return StartCoroutine(mb, routine);
			return result;
		}

		/// <summary>Sends a message to every enabled behaviour of an object.</summary>
		internal static void SendToObject(GameObject go, string name, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) Send(b, name, args);
		}

		internal static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) { Report(new MissingMethodException(b.GetType().Name, name)); return null; }
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			Resume(co);
			if (!co.done) routines.Add(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); break; }
				if (!more) { co.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingOn = top.Current;
				co.yieldFrame = Time.frameCount;
				return;
			}
			co.done = true;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in routines.Where(c => c.owner == (object)owner)) co.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay) { invokes.Add((owner, method, clock + delay)); }

		internal static void QueueDestroy(Object o) { if (o) doomed.Add(o); }

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				// A destroyed component gets OnDisable here but never OnDestroy, unlike Unity,
				// which also sends OnDestroy.
				if (c is MonoBehaviour b && b.enabled && c.gameObject.awake) Send(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			Destroyed?.Invoke(go);
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			// A destroyed object's behaviours likewise get no OnDestroy in this stub, unlike
			// Unity.
			if (go.awake) SendToObject(go, "OnDisable");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		/// <summary>Object.Instantiate: clones the whole object tree, pointing references inside it at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			CopyTree(source.transform, null, map, made);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			GameObject root = made[0];
			root.name = source.name + "(Clone)";
			if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
			Spawned?.Invoke(root);
			foreach (GameObject go in made) Activate(go);
			return (Object)map[original];
		}

		static void CopyTree(Transform from, Transform parent, Dictionary<object, object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(from.name, false);
			made.Add(go);
			go.tag = from.gameObject.tag;
			map[from.gameObject] = go;
			map[from] = go.transform;
			if (parent != null) go.transform.parent = parent;
			foreach (Component c in from.gameObject.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.children) CopyTree(child, go.transform, map, made);
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// The clone copies private fields as well, unlike Unity's Instantiate, which
					// copies only serialized fields and leaves other private fields at their
					// defaults.
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					object value = f.GetValue(from), mapped;
					if (value != null && map.TryGetValue(value, out mapped)) value = mapped;
					else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
					{
						Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++) copy.SetValue(array[i] != null && map.TryGetValue(array[i], out mapped) ? mapped : array[i], i);
						value = copy;
					}
					f.SetValue(to, value);
				}
		}
	}
}
