// Stand-in for the Unity engine's value types and static services that the game's scripts call:
// screen, time, input, prefs, log, resources, level loading, audio, random and web requests.
// It is not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool pressed;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
	}

	/// <summary>Kept in a plain text file in the working directory, one "key TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		internal const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out var value) ? value : defaultValue;

		public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : "";

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "\t" + p.Value));
		}

		internal static void Clear()
		{
			prefs = new Dictionary<string, string>();
			System.IO.File.Delete(File);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Resources
	{
		/// <summary>A PATH.prefab file in the Resources folder beside the program loads as a blank object outside the scene.</summary>
		public static Object Load(string path) => File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))
			? new GameObject(Path.GetFileName(path), false) : null;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Makes its GET when created; a coroutine that yields it resumes once it is done.</summary>
	public class WWW
	{
		readonly Task<string> request;
		public string text, error;

		public WWW(string url) => request = new HttpClient { Timeout = TimeSpan.FromSeconds(3) }.GetStringAsync(url);

		internal void Finish()
		{
			try
			{
				text = request.Result;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
