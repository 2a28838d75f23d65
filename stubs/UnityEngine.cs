// Stand-in for the Unity engine (namespace UnityEngine): not Unity, only the members the game's scripts call,
// a scene graph, the frame loop the host drives (Engine.Frame), and one printed line for what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Takes only a GameObject in this stub, while Unity's Destroy also removes a single
		/// component or an asset.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0f)
		{
			if (t <= 0f) Engine.toDestroy.Add(obj);
			else Engine.After(t, () => Engine.toDestroy.Add(obj));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Print(name + (value ? " shown" : " hidden"));
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Inactive children are searched too, unlike Unity's default, which skips them.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the method of that name, public or private, on every behaviour of the object, as Unity does.
		// A GameObject handed to a method that takes a component passes its component of that type, and to one that takes text, its name.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				received = true;
				ParameterInfo[] p = m.GetParameters();
				object arg = value;
				if (p.Length == 1 && value is GameObject go && typeof(Component).IsAssignableFrom(p[0].ParameterType))
					arg = go.components.FirstOrDefault(p[0].ParameterType.IsInstanceOfType);
				else if (p.Length == 1 && value is GameObject named && p[0].ParameterType == typeof(string))
					arg = named.name;
				Engine.Call(c, m, p.Length == 0 ? null : new[] { arg });
			}
			if (!received) Engine.Print("SendMessage " + methodName + " has no receiver!");
		}

		// By name, or by a path "a/b/c" from a root object; only active objects are found
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			if (path.Length == 1) return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
			GameObject found = Engine.objects.FirstOrDefault(o => o.name == path[0] && o.transform.parent == null && o.activeInHierarchy);
			for (int i = 1; i < path.Length && found != null; i++)
				found = found.transform.children.Select(c => c.gameObject).FirstOrDefault(o => o.name == path[i] && o.activeInHierarchy);
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.After(time, () => { if (!gameObject.destroyed) Engine.Call(this, methodName); });
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		// A child by name, active or not
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
	}

	// The loop that Unity runs and the host drives: a frame starts the new behaviours, updates them, runs game time on.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		private static readonly List<(float at, Action action)> timers = new List<(float, Action)>();
		private static float time;
		private static float fixedSteps;
		private static bool building;
		internal static string levelToLoad;
		public const float frameTime = 0.02f;

		// Makes the objects of the scene of that name; set by the host
		public static Action<string> sceneBuilder;

		// Nothing is printed while a scene is made: its objects are as the scene holds them
		public static void Print(string line)
		{
			if (!building) Console.WriteLine(line);
		}

		internal static void After(float seconds, Action action) => timers.Add((time + seconds, action));

		internal static void Call(Component c, string methodName)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) Call(c, m, null);
		}

		// A script's exception is printed and the game goes on, as in Unity's console
		internal static void Call(Component c, MethodInfo m, object[] args)
		{
			try { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Print(e.GetType().Name + ": " + e.Message); }
		}

		public static void Frame()
		{
			if (levelToLoad != null) LoadScene();
			Input.up = Input.released;
			Input.released = null;
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			//A fixed step is a frame's length of game time: none while time stands, several when it runs faster
			for (fixedSteps += Time.timeScale; fixedSteps >= 1; fixedSteps--)
			{
				foreach (MonoBehaviour b in behaviours) Call(b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in behaviours) Call(b, "Update");
			time += frameTime * Time.timeScale;
			foreach (var timer in timers.Where(t => t.at <= time).ToList())
			{
				timers.Remove(timer);
				timer.action();
			}
			foreach (GameObject o in toDestroy.ToList()) Remove(o, true);
			toDestroy.Clear();
		}

		// Runs frames for that much real time
		public static void Wait(float seconds)
		{
			for (float t = 0f; t < seconds; t += frameTime) Frame();
		}

		private static void Remove(GameObject o, bool print)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) Call(b, "OnDestroy");
			foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject, false);
			objects.Remove(o);
			if (print) Print(o.name + " destroyed");
		}

		private static void LoadScene()
		{
			foreach (GameObject o in objects.ToList()) Remove(o, false);
			timers.Clear();
			toDestroy.Clear();
			Application.loadedLevelName = levelToLoad;
			levelToLoad = null;
			Print("scene " + Application.loadedLevelName + " loaded");
			building = true;
			try { sceneBuilder(Application.loadedLevelName); }
			finally { building = false; }
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static KeyCode? released, up;

		// The host lets a key go up; it reads as up in the next frame
		public static void ReleaseKey(KeyCode key) => released = key;

		public static bool GetKeyUp(KeyCode key) => up == key;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		private static NetworkReachability? reachability;
		public static string loadedLevelName { get; internal set; }

		// The scene is made at the start of the next frame
		public static void LoadLevel(string name) => Engine.levelToLoad = name;

		public static void Quit() => Engine.Print("application quits");

		public static void OpenURL(string url) => Engine.Print("URL opened: " + url);

		// From this machine's network, unless a test sets it
		public static NetworkReachability internetReachability
		{
			get => reachability ?? (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}
	}

	// Kept in memory for the run
	public static class PlayerPrefs
	{
		/// <summary>
		/// Never written to disk, unlike Unity's, so each run starts with no saved values.
		/// </summary>
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public class WWW
	{
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float sqrMagnitude => x * x + y * y + z * z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public override string ToString() => $"({x:F1}, {y:F1})";
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();
		/// <summary>
		/// Max is never returned in this stub, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum ForceMode2D { Impulse = 1 }

	public class Rigidbody2D : Component
	{
		private Vector2 v;

		public Vector2 velocity
		{
			get => v;
			set { v = value; Engine.Print(name + " velocity " + value); }
		}

		// An impulse on a body of mass 1
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force;
	}

	public class Collider2D : Component { }

	// Animation parameters only: no animation runs; the host sends a clip's animation events
	public class Animator : Component
	{
		private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetTrigger(string trigger) => Engine.Print(name + " animator trigger " + trigger);

		public void SetInteger(string parameter, int value)
		{
			integers[parameter] = value;
			Engine.Print(name + " animator " + parameter + " = " + value);
		}

		public int GetInteger(string parameter) => integers.TryGetValue(parameter, out int value) ? value : 0;
	}

	public class AudioClip : Object { }

	// No device: it says what plays
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("sound " + clip.name + (loop ? " plays (loop)" : " plays"));
		}

		public void PlayOneShot(AudioClip oneShot) => Engine.Print("sound " + oneShot.name + " plays");

		public void Stop()
		{
			if (isPlaying) Engine.Print("sound " + clip.name + " stops");
			isPlaying = false;
		}
	}
}
