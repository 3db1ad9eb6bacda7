// Stand-in for the Unity engine's runtime services: Time, Screen, Debug, Input, Application,
// SceneManager and PlayerPrefs. Input, Screen and the PlayerPrefs file are set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// The length of this frame, scaled by timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }

		public static float time => (float)Engine.now;

		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// Keys or buttons held as the host sets them; one that is let go is up in the next frame.
	/// </summary>
	internal class Buttons
	{
		internal readonly HashSet<string> held = new HashSet<string>();
		internal HashSet<string> up = new HashSet<string>(), released = new HashSet<string>();

		internal void Set(string name, bool down)
		{
			if (down) held.Add(name);
			else if (held.Remove(name)) released.Add(name);
		}

		internal void NextFrame()
		{
			up = released;
			released = new HashSet<string>();
		}
	}

	public static class Input
	{
		internal static Buttons keys = new Buttons();

		public static bool GetKey(string name) => keys.held.Contains(name);

		public static bool GetButton(string buttonName) => keys.held.Contains(buttonName);

		public static bool GetButtonUp(string buttonName) => keys.up.Contains(buttonName);

		/// <summary>
		/// The host's keyboard: holds or lets go a key or button.
		/// </summary>
		public static void SetKey(string name, bool down) => keys.Set(name, down);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// At the end of the frame every object not kept is destroyed and the host builds the scene.
		/// </summary>
		public static void LoadLevel(string name) => Engine.sceneToLoad = name;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetFloat(string key, float value) => Set(key, value);

		public static void SetString(string key, string value) => Set(key, value);

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;

		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;

		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			values.Remove(key);
			Write();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Write();
		}

		/// <summary>
		/// The host's save file: reads what it holds, and every change is written to it.
		/// </summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var part = line.Split('\t');
				values[part[1]] = part[0] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture)
					: part[0] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
			}
		}

		static void Set(string key, object value)
		{
			// Scripts write some keys every frame; an unchanged value is not written again.
			if (values.TryGetValue(key, out var old) && old.Equals(value)) return;
			values[key] = value;
			Write();
		}

		static void Write()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(v => (v.Value is int ? "int" : v.Value is float ? "float" : "string")
					+ "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
	}
}
