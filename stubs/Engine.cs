// Stand-in for Unity's player loop and its static services (Application, Time, Screen, Input,
// RenderSettings, PlayerPrefs, Random). Engine is not a Unity API: it is the frame loop that
// Unity's player runs, with the hooks through which the example plays the rest of Unity's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int? levelToLoad;

		// What the example gives in a frame: keys, buttons and the IMGUI button to click.
		public static readonly HashSet<string> keys = new HashSet<string>(), buttons = new HashSet<string>();
		public static string click;
		// What the IMGUI drew in the last frame.
		public static readonly List<string> gui = new List<string>();
		// Builds the scene of a level; its names are the build's scene order.
		public static Action<int> build;
		public static string[] levels = new string[0];
		public static bool quit;

		// As in Unity, an exception in a script is logged and ends only that call or coroutine.
		internal static void Log(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		public static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

		// A new run: no objects, no time, and level 0 built.
		public static void Begin(Action<int> builder, params string[] levelNames)
		{
			objects.Clear(); coroutines.Clear(); destroyed.Clear();
			build = builder; levels = levelNames; quit = false; levelToLoad = null;
			Time.time = 0; Time.frameCount = 0; Application.loadedLevel = 0;
			AudioListener.volume = 1; RenderSettings.ambientLight = Color.black;
			build(0);
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			foreach (var behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (var behaviour in Behaviours())
				behaviour.Send("Update");
			foreach (var coroutine in coroutines.ToList())
			{
				if (!objects.Contains(coroutine.owner.gameObject) || !coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove(coroutine);
				else if (coroutine.Ready)
				{
					coroutine.Step();
					if (coroutine.done)
						coroutines.Remove(coroutine);
				}
			}
			foreach (var behaviour in Behaviours().Where(b => b.GetComponent<Camera>() != null))
				behaviour.Send("OnPreCull");
			gui.Clear();
			GUI.enabled = true;
			GUI.color = Color.white;
			foreach (var behaviour in Behaviours())
				behaviour.Send("OnGUI");
			keys.Clear(); buttons.Clear(); click = null;

			foreach (var gameObject in destroyed.SelectMany(Tree).ToList())
			{
				gameObject.transform.parent = null;
				objects.Remove(gameObject);
			}
			destroyed.Clear();
			if (levelToLoad is int level)
			{
				objects.Clear(); coroutines.Clear(); levelToLoad = null;
				Application.loadedLevel = level;
				build(level);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

		static List<MonoBehaviour> Behaviours() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.levels, name));
		public static void Quit() => Engine.quit = true;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);
		public static bool GetButtonDown(string buttonName) => Engine.buttons.Contains(buttonName);
	}

	// Kept in PlayerPrefs.txt in the working folder, a "key=value" line each, so the next start reads them.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Load() =>
			File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		static string Get(string key) => Load().TryGetValue(key, out var value) ? value : "0";

		static void Set(string key, string value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) => Load().ContainsKey(key);
		public static int GetInt(string key) => int.Parse(Get(key), CultureInfo.InvariantCulture);
		public static float GetFloat(string key) => float.Parse(Get(key), CultureInfo.InvariantCulture);
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// Of ints the maximum is left out; of floats both ends can come.
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (float)(int.MaxValue - 1);
	}
}
