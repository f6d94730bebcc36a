// Stand-in for the Unity engine: only the members that the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }

	public class Component : Object
	{
		public GameObject gameObject { get; set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine through at once; each WaitForSeconds moves the game clock on.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
				if (routine.Current is WaitForSeconds wait) Time.time += wait.seconds;
		}
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		// The newest object wins, so a scene laid out again stands in for the last one.
		public static GameObject Find(string name) => all.FindLast(g => g.name == name);
		/// <summary>
		/// Inactive objects are found too, where Unity returns only an active one; the newest match
		/// wins.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => all.FindLast(g => g.tag == tag);

		// Calls the method of that name on each script of this object; false when none has it.
		public bool SendMessage(string methodName, object value = null)
		{
			bool answered = false;
			foreach (var script in components.OfType<MonoBehaviour>())
			{
				var method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
				answered |= method != null;
			}
			return answered;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform facing;
		/// <summary>
		/// Only records the target; Unity turns the transform to face it.
		/// </summary>
		public void LookAt(Transform target) => facing = target;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float x = target.x - current.x, y = target.y - current.y, z = target.z - current.z;
			float distance = MathF.Sqrt(x * x + y * y + z * z), k = maxDistanceDelta / distance;
			return distance <= maxDistanceDelta ? target : new Vector3(current.x + x * k, current.y + y * k, current.z + z * k);
		}
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Texture : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) => textures[name] = value;
		public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// deltaTime is fixed at a sixtieth of a second, where Unity measures each frame, so sixty
	/// Update calls always make one second of movement.
	/// </summary>
	public static class Time { public static float timeScale = 1, time, deltaTime = 1 / 60f; }

	public static class AudioListener { public static float volume = 1; }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application
	{
		public static event Action quitting;
		public static void OpenURL(string url) => Console.WriteLine("Open " + url);
		public static void Quit() => quitting?.Invoke();
	}

	// Keeps its ints in a Key=value file beside the program.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read() => (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
			.Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

		public static int GetInt(string key) => Read().GetValueOrDefault(key);
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() => File.Delete(file);
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Only prints the name and the game clock; Unity loads the scene.
		/// </summary>
		public static void LoadScene(string sceneName) => Console.WriteLine($"Load scene {sceneName} at {Time.time} s");
	}
}
