// Stand-in for the Unity engine's player loop, and the host side that plays Unity's part: scene
// builders registered by level name, frames of a fixed length, presses on the screen. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameLength = 1f / 30;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> unawake = new List<MonoBehaviour>();
		internal static readonly List<(float due, MonoBehaviour owner, Action action)> timers = new List<(float, MonoBehaviour, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static bool building;
		internal static string pendingLevel;
		static int frame;

		/// <summary>Every object of the loaded scene, the inactive ones included.</summary>
		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>A level named NAME, or starting with NAME, is built by this builder.</summary>
		public static void Register(string name, Action build) => builders[name] = build;

		public static void SetParent(GameObject child, GameObject parent) => child.parent = parent;

		/// <summary>The next frame sees the mouse pressed at this point of the screen.</summary>
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.pressed = true;
		}

		/// <summary>Destroys the scene's objects but those kept on load, then builds and awakes the level.</summary>
		public static void Load(string level)
		{
			var build = builders.TryGetValue(level, out var exact) ? exact : builders.FirstOrDefault(b => level.StartsWith(b.Key)).Value;
			if (build == null)
			{
				Debug.LogError("Level '" + level + "' is not registered");
				return;
			}
			foreach (var g in objects.Where(g => !g.Root.kept).ToList())
				Object.Destroy(g);
			Application.loadedLevelName = level;
			building = true;
			build();
			building = false;
			foreach (var b in unawake.ToList())
				Call(b, "Awake");
			unawake.Clear();
		}

		public static void Step()
		{
			foreach (var b in Running().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Running().Where(b => b.started))
				Call(b, "Update");
			foreach (var r in routines.Where(r => r.frame < frame && Time.time >= r.until).ToList())
			{
				(r.steps.Current as WWW)?.Finish();
				Advance(r);
			}
			foreach (var t in timers.Where(t => Time.time >= t.due).ToList())
			{
				timers.Remove(t);
				if (t.owner == null || t.owner)
					Guard(t.action);
			}
			Time.time += FrameLength * Time.timeScale;
			Input.pressed = false;
			frame++;
			if (pendingLevel != null)
			{
				var level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Back to a fresh install with nothing loaded.</summary>
		public static void Reset()
		{
			objects.Clear();
			unawake.Clear();
			timers.Clear();
			routines.Clear();
			builders.Clear();
			pendingLevel = Application.loadedLevelName = null;
			frame = 0;
			Time.time = 0;
			Time.timeScale = AudioListener.volume = 1;
			Input.pressed = false;
			PlayerPrefs.Clear();
		}

		static IEnumerable<MonoBehaviour> Running() => objects.ToList().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b.enabled && b);

		/// <summary>Runs a coroutine up to its next yield.</summary>
		internal static void Advance(Routine r)
		{
			routines.Remove(r);
			bool more = false;
			if (r.owner)
				Guard(() => more = r.steps.MoveNext());
			if (!more)
				return;
			r.frame = frame;
			r.until = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		/// <summary>Calls the method of that name, of any visibility, passing the value where it takes one.</summary>
		internal static bool Call(MonoBehaviour b, string methodName, object value = null)
		{
			var m = methodName == null ? null : b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			Guard(() =>
			{
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
					b.StartCoroutine(routine);
			});
			return true;
		}

		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				e = e.GetBaseException();
				Debug.LogError(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
