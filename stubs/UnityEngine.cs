// A plain stand-in of the Unity engine, not Unity itself: only the members that the game's scripts call,
// running their Start, Update and coroutines frame by frame, as Unity does, and drawing nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original, copy = new GameObject(prefab.name + "(Clone)");
			copy.tag = prefab.tag;
			copy.transform.position = position;
			foreach (Component c in prefab.components.Where(c => !(c is Transform))) {
				// Fields are copied shallowly, so a reference to one of the template's own
				// components still points there, whereas Unity redirects it to the copy's
				// component.
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			return copy;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Go(r);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class AudioSource : Behaviour {
		public void Play () {
			if (!AudioListener.pause) Console.WriteLine("sound: " + gameObject.name);
		}
	}

	public class Animator : Behaviour {
		public void SetTrigger (string trigger) {
			Console.WriteLine("animation: " + gameObject.name + " " + trigger);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape }

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
			// The whole file is rewritten on every SetInt, while Unity writes to disk on
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains(key);
		}
	}

	public static class Application {

		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			LoadLevel(Array.FindIndex(Engine.scenes, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase)));
		}

		public static void LoadLevel (int index) {
			Engine.next = index;
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine("open: " + url);
		}
	}

	/// <summary>
	/// The stand-in's own, not Unity's: the build settings' scenes, the scene builder, the objects of the
	/// loaded scene, a frame step, a key press and the callbacks that Unity makes by reflection.
	/// </summary>
	public static class Engine {

		public static string[] scenes;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int next = -1;
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static List<Routine> routines = new List<Routine>();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		public static void Press (KeyCode key) {
			keys.Add(key);
		}

		public static void Frame () {
			if (next >= 0) {
				objects.Clear();
				routines.Clear();
				Application.loadedLevel = next;
				Application.loadedLevelName = scenes[next];
				next = -1;
				build(Application.loadedLevelName);
			}
			foreach (MonoBehaviour m in Scripts().Where(m => !m.started)) {
				m.started = true;
				Call(m, "Start");
			}
			foreach (MonoBehaviour m in Scripts()) Call(m, "Update");
			// Routines keep running while their object is inactive, whereas Unity stops a
			// deactivated object's coroutines.
			foreach (Routine r in routines.ToArray()) {
				// Each frame counts as exactly 1/60 s of scaled time rather than Unity's measured
				// frame time, so with timeScale 0 no wait ever ends.
				r.wait -= Time.timeScale / 60;
				if (r.wait <= 0) Go(r);
			}
			keys.Clear();
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
		}

		public static void Call (MonoBehaviour m, string method, params object[] args) {
			MethodInfo f = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (f != null) f.Invoke(m, args);
			} catch (TargetInvocationException e) {
				Log(m, method, e.InnerException);
			}
		}

		internal static void Go (Routine r) {
			try {
				if (r.steps.MoveNext()) {
					WaitForSeconds w = r.steps.Current as WaitForSeconds;
					r.wait = w == null ? 0 : w.seconds;
					return;
				}
			} catch (Exception e) {
				Log(r.owner, "coroutine", e);
			}
			routines.Remove(r);
		}

		static void Log (MonoBehaviour m, string method, Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " in " + m.GetType().Name + "." + method);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
