// Stand-in for the Unity engine's objects and components: only what the game's scripts call, run by
// the frame loop in Engine.cs. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new System.ArgumentException("The Object you want to instantiate is null.");
			// Unity clones the whole object with its components and children. This copy keeps only
			// the name, with (Clone) added, and the position, and any Object that is not a
			// GameObject fails the cast.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			return copy;
		}

		public static void Destroy(Object o)
		{
			if (o is Component c)
			{
				// Unity destroys a component at the end of the frame; this stub removes it at
				// once.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (var g in Engine.objects.Where(g => g.IsUnder((GameObject)o)).ToList())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(g);
			}
		}

		public static void Destroy(Object o, float delay) => Engine.timers.Add((Time.time + delay, null, () => Destroy(o)));

		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).Root.kept = true;

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal GameObject parent;
		internal bool kept;
		bool activeSelf = true;

		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Engine.objects.Add(this);
		}

		internal GameObject Root => parent == null ? this : parent.Root;

		internal bool IsUnder(GameObject g) => this == g || (parent != null && parent.IsUnder(g));

		public bool activeInHierarchy => activeSelf && !destroyed && (parent == null || parent.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				if (Engine.building)
					Engine.unawake.Add(b);
				else
					Engine.Call(b, "Awake");
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToList())
					received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage(methodName, value, options);
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Advance(new Engine.Routine { owner = this, steps = routine });

		public void Invoke(string methodName, float time) =>
			Engine.timers.Add((Time.time + time, this, () => { if (!Engine.Call(this, methodName)) Debug.LogError("Trying to Invoke method: " + methodName + " couldn't be called."); }));
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class Texture : Object { }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera; this stub returns the first
		/// Camera on an active object, whatever its tag.
		/// </summary>
		public static Camera main => FindObjectOfType<Camera>();
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}
}
