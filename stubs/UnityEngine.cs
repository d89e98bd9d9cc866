// Plain stand-in of the Unity engine: the members src/ calls and a frame loop; no renderer, physics, audio or scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public static class Mathf {
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
	}

	public static class Time {
		public static float time, timeScale = 1;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory and Engine.NewScene clears them, whereas Unity's PlayerPrefs
		/// persist between sessions.
		/// </summary>
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public bool active { set => gameObject.SetActive(value); }
		internal void Call(string method, object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Transform : Component {
		public Vector3 position, facing;
		/// <summary>
		/// Only records the direction in facing; Unity's LookAt rotates the transform.
		/// </summary>
		public void LookAt(Vector3 point) => facing = point - position;
	}

	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }
	public class TextMesh : Component { public string text = ""; }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Sprite { }
	public class Collision { public GameObject gameObject; }

	public class GameObject {
		internal static List<GameObject> all = new List<GameObject>();
		internal static IEnumerable<GameObject> Active => all.Where(o => o.activeSelf).ToList();
		internal List<Component> components = new List<Component>();
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Searches this object alone; Unity also searches its children.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponent<T>();
		public void SetActive(bool value) => activeSelf = value;
		/// <summary>
		/// A method that no component has is silently skipped, while Unity's SendMessage by default
		/// reports an error for a message with no receiver.
		/// </summary>
		public void SendMessage(string method, params object[] args) { foreach (var c in components.ToArray()) c.Call(method, args); }
		public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(o => o.tag == tag).ToArray();
	}

	public class MonoBehaviour : Component {
		bool started;
		List<(string method, float at)> invokes = new List<(string, float)>();
		List<IEnumerator> coroutines = new List<IEnumerator>();
		public static void print(object message) => Debug.Log(message);
		/// <summary>
		/// Empty: Unity keeps the target alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(GameObject target) { }
		public void Invoke(string method, float seconds) => invokes.Add((method, Time.time + seconds));
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) coroutines.Add(routine); }
		internal void Tick() {
			if (!started) { started = true; Call("Start", null); }
			Call("Update", null);
			foreach (var due in invokes.Where(i => i.at <= Time.time).ToList()) { invokes.Remove(due); Call(due.method, null); }
			foreach (var routine in coroutines.ToArray()) if (!routine.MoveNext()) coroutines.Remove(routine);
		}
	}

	public static class Engine {
		public static void Step(float seconds) {
			Time.time += seconds * Time.timeScale;
			foreach (var o in GameObject.Active) foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) b.Tick();
		}
		public static void NewScene() {
			GameObject.all.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Advertisement.initialized = false;
			Advertisement.shown = 0;
		}
	}
}
