// Stand-in for the Unity engine (namespace UnityEngine), not the engine: only the members that the
// game's scripts call, plus Engine, what the host needs to build a scene and run frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Components().OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public bool activeSelf { get { return active; } }

		// An object shown after its scene woke gets its Awake now, as the engine does.
		public void SetActive(bool value)
		{
			active = value;
			if (value && !Engine.building) Engine.Wake(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 eulerAngles;
		public void Rotate(Vector3 angles) { eulerAngles = eulerAngles + angles; }
		public override string ToString() { return "rotated " + eulerAngles; }
	}

	public class Camera : Component
	{
		public float fieldOfView = 60f;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		// Calls the method after that many seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Engine.time + time));
		}

		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) Engine.Call(this, m);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return FormattableString.Invariant($"({x}, {y}, {z})"); }
	}

	public enum KeyCode { None, Escape }

	public static class Time { public static float timeScale = 1f; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Mathf { public static int Max(int a, int b) { return Math.Max(a, b); } }
	public static class AudioListener { public static bool pause; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Input
	{
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	// Kept in a file in the working folder, written by Save.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.index; } }

		public static void LoadLevel(int index)
		{
			Load(index >= 0 && index < Engine.buildList.Length && Engine.buildList[index] != null ? index : -1, index);
		}
		public static void LoadLevel(string name) { Load(Array.IndexOf(Engine.buildList, name), name); }

		static void Load(int index, object asked)
		{
			if (index < 0) Debug.Log("Error: scene " + asked + " couldn't be loaded: it is not in the build list");
			else Engine.next = index;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	// What the host drives: the loaded scene's objects and pending Invokes, frames and scene loads.
	public static class Engine
	{
		public const double frameTime = 1 / 32.0;
		public static string[] buildList;
		public static Action<int> build;
		public static int index;
		public static bool quit;
		internal static int next = -1;
		internal static bool building;
		internal static double time;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();

		// Ends the scene's objects and Invokes, has the host build the scene, then wakes it.
		public static void Load(int sceneIndex)
		{
			objects.Clear();
			invokes.Clear();
			index = sceneIndex;
			next = -1;
			building = true;
			build(sceneIndex);
			building = false;
			foreach (GameObject o in objects.ToArray()) if (o.activeSelf) Wake(o);
		}

		internal static IEnumerable<Component> Components() { return objects.SelectMany(o => o.components); }

		internal static void Wake(GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
			{
				b.awoken = true;
				b.Call("Awake");
			}
		}

		// Start for new components, then the input (a click, key or inspector edit), Update on active
		// objects, the Invokes due in scaled time, and at the end a scene load that was asked for.
		public static void Frame(Action input)
		{
			MonoBehaviour[] behaviours = Components().OfType<MonoBehaviour>().Where(b => b.awoken).ToArray();
			foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeSelf && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			try { if (input != null) input(); }
			catch (Exception e) { Debug.Log("Error: " + e.Message); }
			foreach (MonoBehaviour b in behaviours) if (b.started && b.gameObject.activeSelf) b.Call("Update");
			time += frameTime * Time.timeScale;
			foreach (var call in invokes.Where(c => c.Item3 <= time).ToArray())
			{
				invokes.Remove(call);
				call.Item1.Call(call.Item2);
			}
			if (next >= 0) Load(next);
		}

		// A script's exception is logged, as the engine does, and the frame goes on.
		public static void Call(object target, MethodInfo method, params object[] args)
		{
			try { method.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}
	}
}
