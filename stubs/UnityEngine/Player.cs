// Stand-in for the Unity player: the host's frame loop (Player) and the engine services that
// src/ calls (Time, Input, Application, PlayerPrefs, Resources, Random, Debug, Screen,
// Handheld, iPhone, GUI).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Host entry: steps frames, feeds input, holds levels, assets and saved data.
	public static class Player
	{
		[AttributeUsage(AttributeTargets.Field)]
		internal class EngineState : Attribute { }
		internal class Pending { public MonoBehaviour owner; public string method; public float due; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static List<(int index, string name, Action build)> levels = new List<(int, string, Action)>();
		internal static object pendingLevel;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		internal static bool mouse, lastMouse;
		internal static Vector3 mousePos;
		internal static HashSet<string> clickedButtons = new HashSet<string>();
		public static bool Running { get; internal set; } = true;

		// Puts everything back to a fresh start (objects, time, input, levels, assets, saved data).
		public static void Reset()
		{
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); assets.Clear(); levels.Clear();
			pendingLevel = null; keys.Clear(); lastKeys.Clear(); mouse = lastMouse = false; clickedButtons.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			PlayerPrefs.values.Clear(); PlayerPrefs.file = null;
			Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.platform = RuntimePlatform.Android;
			Application.openedUrls.Clear(); Handheld.vibrations = 0; iPhone.generation = iPhoneGeneration.Unknown;
			Screen.width = 640; Screen.height = 960; Running = true;
		}

		public static void RegisterLevel(int index, string name, Action build) { levels.Add((index, name, build)); }
		// Takes a new object out of the scene: it stays as an asset that Instantiate copies, as a prefab.
		public static GameObject AsPrefab(GameObject go) { go.asset = true; objects.Remove(go); return go; }
		public static void RegisterAsset(string path, Object asset) { assets[path] = asset; }
		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
		public static void SetMouse(bool held, Vector3 position) { mouse = held; mousePos = position; }
		public static void ClickGUIButton(string text) { clickedButtons.Add(text); }
		public static void UsePrefsFile(string path) { PlayerPrefs.file = path; PlayerPrefs.Load(); }

		public static void Step(float dt)
		{
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
			foreach (var b in behaviours)
				if (Live(b) && !b.started) { b.started = true; b.Call("Start"); }
			foreach (var b in behaviours) if (Live(b)) b.Call("Update");
			foreach (var co in coroutines.ToList())
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; }
				else if (co.Due()) co.Step();
				if (co.done) coroutines.Remove(co);
			}
			foreach (var p in invokes.Where(p => p.due <= Time.time).ToList())
			{
				invokes.Remove(p);
				if (p.owner) p.owner.Call(p.method);
			}
			foreach (var src in behaviours.OfType<AudioSource>()) if (Live(src)) src.Advance(dt);
			foreach (var an in behaviours.OfType<Animation>()) if (Live(an)) an.Advance(Time.deltaTime);
			foreach (var b in behaviours) if (Live(b)) b.Call("LateUpdate");
			foreach (var b in behaviours) if (Live(b)) b.Call("OnGUI");
			clickedButtons.Clear();
			FlushDestroyed();
			lastKeys = new HashSet<KeyCode>(keys);
			lastMouse = mouse;
			if (pendingLevel != null) LoadPending();
		}

		static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void FlushDestroyed()
		{
			while (destroyQueue.Count > 0)
			{
				var list = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (var o in list) Kill(o);
			}
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy) go.Deactivate();
				KillTree(go);
				go.transform.parentT?.children.Remove(go.transform);
				go.transform.parentT = null;
			}
			else if (o is Component c)
			{
				if (c is Behaviour b && b.enabled && b.awoken && c.gameObject.activeInHierarchy) b.Call("OnDisable");
				if (c is Behaviour bd && bd.awoken) bd.Call("OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void KillTree(GameObject go)
		{
			foreach (var b in go.components.OfType<Behaviour>()) if (b.awoken) b.Call("OnDestroy");
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
			foreach (var child in go.transform.children.ToList()) KillTree(child.gameObject);
		}

		static void LoadPending()
		{
			object want = pendingLevel;
			pendingLevel = null;
			var level = want is int i ? levels.FirstOrDefault(l => l.index == i) : levels.FirstOrDefault(l => l.name == (string)want);
			foreach (var go in objects.Where(g => g.transform.parent is null && !g.keep).ToList()) Object.Destroy(go);
			FlushDestroyed();
			Application.loadedLevel = level.build != null ? level.index : want is int n ? n : -1;
			Application.loadedLevelName = level.build != null ? level.name : want as string ?? "";
			Debug.Log("Level loaded: " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
			level.build?.Invoke();
		}

		// The inspector's filling: null serialized arrays become empty, strings "", [Serializable] classes new.
		internal static void FillSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
					if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType)
						&& f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Player.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key) && !Player.lastKeys.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked here, so any other button number gives false; Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.mouse && !Player.lastMouse; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Player.mouse && Player.lastMouse; }
		public static Vector3 mousePosition { get { return Player.mousePos; } }
	}

	public static class Application
	{
		internal static List<string> openedUrls = new List<string>();
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static IList<string> OpenedUrls { get { return openedUrls; } }

		public static void LoadLevel(string name) { Player.pendingLevel = name; }
		public static void LoadLevel(int index) { Player.pendingLevel = index; }
		/// <summary>
		/// Only records and logs the address, while Unity hands it to the platform's browser or
		/// handler.
		/// </summary>
		public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL: " + url); }
		public static void Quit()
		{
			foreach (var b in Player.objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) b.Call("OnApplicationQuit");
			PlayerPrefs.Save();
			Player.Running = false;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }

		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "f") + "\t"
				+ Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				values[parts[0]] = parts[1] == "i" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (Player.assets.TryGetValue(path, out var a)) return a;
			// A path that is not registered gives a new empty AudioClip when it starts with
			// Sound/, and null otherwise; Unity gives null for any asset it cannot find.
			return path.StartsWith("Sound/") ? new AudioClip(Path.GetFileName(path), 0) : null;
		}

		public static Object Load(string path, Type type)
		{
			if (Player.assets.TryGetValue(path, out var a) && type.IsInstanceOfType(a)) return a;
			// Unity returns null for a missing or mismatched asset. This stub instead returns a
			// new blank instance of the requested type, named after the file, for every type
			// except GameObject.
			if (type == typeof(GameObject)) return null;
			var blank = (Object)Activator.CreateInstance(type, true);
			blank.name = Path.GetFileName(path);
			return blank;
		}

		/// <summary>
		/// Does nothing here; Unity unloads assets that are no longer referenced and returns an
		/// operation to wait on.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// The maximum is never returned here, since NextDouble stays below 1; Unity's float Range
		/// includes both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Debug
	{
		public static bool quiet;
		public static void Log(object message) { if (!quiet) Console.Out.WriteLine(message); }
		public static void LogError(object message) { if (!quiet) Console.Error.WriteLine(message); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are settable here, whereas in Unity Screen.width and Screen.height are read-only.
		/// </summary>
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 960;
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; Debug.Log("Vibrate"); }
	}

	public static class iPhone
	{
		public static iPhoneGeneration generation { get; set; } = iPhoneGeneration.Unknown;
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) { return Player.clickedButtons.Remove(text); }
		/// <summary>
		/// Always returns the text passed in, whereas Unity returns the text as the user edited it.
		/// </summary>
		public static string TextField(Rect position, string text) { return text; }
	}
}
