// Stand-in for the Unity 4 engine, which can't be had or run here: time, input, the application,
// player preferences, the log, physics settings, the screen and the device's movie player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float time;

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (scale == value) return;
				scale = value;
				Engine.Log("time scale " + value.ToString(CultureInfo.InvariantCulture));
			}
		}
	}

	public static class Input
	{
		/// <summary>True during the one frame after the player program pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Engine.keyDown == key; }
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.Quitting = true;
			Engine.Log("quit");
		}

		/// <summary>The level is changed at the start of the next frame.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadAsync(index); }
	}

	/// <summary>Kept in a file per user, outside the game's folder, as Unity keeps them.</summary>
	public static class PlayerPrefs
	{
		public static string path = System.IO.Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create),
			"unity3d", "Pinball", "prefs");
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values()
		{
			if (loadedFrom != path)
			{
				loadedFrom = path;
				values = File.Exists(path)
					? File.ReadAllLines(path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
					: new Dictionary<string, string>();
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key) { return Values().TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0; }

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static string GetString(string key) { return Values().TryGetValue(key, out var v) ? v : ""; }

		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message.ToString()); }

		public static void LogWarning(object message) { Engine.Log("warning: " + message); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	/// <summary>Stands for the device: it says which movie would play and returns.</summary>
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Engine.Log("movie " + path + " plays");
			return true;
		}
	}
}
