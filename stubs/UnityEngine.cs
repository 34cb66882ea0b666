// Stand-in for the Unity engine: the members that src/ calls, and the scene and frame loop that run them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public static Object FindObjectOfType(Type type) {
			return GameObject.all.Where(g => g.active).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
		public static void DontDestroyOnLoad(Object target) { }
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		public string name;
		public int layer;
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}
		/// <summary>
		/// No OnEnable or OnDisable runs here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public void SendMessage(string methodName, object value) {
			// A message no component takes is ignored here; Unity logs an error by default.
			foreach (Component c in components.ToList()) if (active) Call(c, methodName, value);
		}
		internal static void Call(Component c, string methodName, params object[] args) {
			MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null) method.Invoke(c, args);
		}
		// Awake and Start run before a script's first message.
		static void Each(string message) {
			foreach (MonoBehaviour m in all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) {
				if (!m.gameObject.active) continue;
				// Awake waits for the first frame here; Unity runs it as the component is added to
				// an active object.
				if (!m.started) { m.started = true; Call(m, "Awake"); Call(m, "Start"); }
				Call(m, message);
			}
		}
		// Lets that much real time pass in frames of 0.02 s.
		public static void Run(float seconds) {
			for (int frame = 0; frame < Math.Round(seconds / 0.02); frame++) {
				Time.now += 0.02 * Time.timeScale;
				if (Time.timeScale > 0) Each("FixedUpdate");
				Each("Update");
				Each("RunDueInvokes");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class MonoBehaviour : Component {
		internal class Repeat { public string name; public float next, rate; }
		internal List<Repeat> repeats = new List<Repeat>();
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			repeats.Add(new Repeat { name = methodName, next = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName) {
			repeats.RemoveAll(r => r.name == methodName);
		}
		internal void RunDueInvokes() {
			foreach (Repeat r in repeats.ToList()) {
				if (repeats.Contains(r) && r.next <= Time.time) {
					r.next += r.rate;
					GameObject.Call(this, r.name);
				}
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public void Translate(float x, float y, float z) {
			// Moves along world axes; Unity's default moves along the object's own rotated axes.
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class Collider : Component { }
	public class TextMesh : Component { public string text = ""; }
	public class HideInInspector : Attribute { }

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf {
		public static float Floor(float f) { return MathF.Floor(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float timeScale = 1;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// An unknown axis gives 0 here; Unity throws.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
	}

	public struct LayerMask {
		static List<string> names = new List<string>();
		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName)) names.Add(layerName);
			// Unity gives -1 for a name not set up; here each new name gets the next number from
			// 8.
			return 8 + names.IndexOf(layerName);
		}
	}

	// Kept in a file, a "key<tab>value" line each.
	public static class PlayerPrefs {
		public const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> Load() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new();
		}
		public static string GetString(string key) { return Load().GetValueOrDefault(key, ""); }
		public static void SetString(string key, string value) {
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
		public static int GetInt(string key) { int.TryParse(GetString(key), out int value); return value; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
	}
}
