// Stands in for the Unity engine: screen, time, input, scene loading, saved preferences,
// resources, the log and the immediate-mode GUI. Nothing is drawn: GUI.DrawTexture is logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime;
		/// <summary>The sum of deltaTime since the start.</summary>
		public static float time;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.down == key;
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	/// <summary>Kept in a plain key=value file, written at each change.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			return File.Exists(path)
				? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
				: new Dictionary<string, string>();
		}

		static void Write(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) => Read().ContainsKey(key);

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Write(key, value);
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	/// <summary>Reads the Resources folder beside the program; a path has no extension.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			if (file.EndsWith(".png"))
				return new Texture2D { name = path };
			return new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add($"{image?.name} at ({position.x}, {position.y}), {position.width}x{position.height}");
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}
