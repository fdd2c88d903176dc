// Stand-in for the Unity engine, which is not rebuilt: only the members the scripts call, and the
// engine's part that runs them (Engine.Frame). Scenes are built by the host through Engine.buildScene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}
		// Critically damped spring, solved exactly over one deltaTime: offset (c + (v + w c) t) e^(-w t).
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			float w = 2f / smoothTime, t = Time.deltaTime, e = MathF.Exp (-w * t);
			Vector3 c = current - target, k = currentVelocity + c * w;
			currentVelocity = (currentVelocity - k * (w * t)) * e;
			return target + (c + k * t) * e;
		}
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public class Object {
		public static implicit operator bool (Object o) { return o != null; }
		// Copies the original's name, active state and position into a new object of the scene.
		public static Object Instantiate (Object original) {
			GameObject o = (GameObject)original, copy = new GameObject (o.name);
			copy.transform.position = o.transform.position;
			copy.SetActive (o.activeSelf);
			return copy;
		}
	}

	public class Transform {
		public Vector3 position, eulerAngles;
		public void Rotate (float x, float y, float z) { eulerAngles += new Vector3 (x, y, z); }
	}

	public class GameObject : Object {
		public string name;
		public readonly Transform transform = new Transform ();
		internal readonly List<MonoBehaviour> components = new List<MonoBehaviour> ();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf; } }
		public GameObject gameObject { get { return this; } }
		public GameObject (string name) { this.name = name; Engine.objects.Add (this); }
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name); }
		public void SetActive (bool value) {
			activeSelf = value;
			foreach (MonoBehaviour b in components.ToArray ()) b.Wake ();
		}
		// Awake runs now on an active object, else when it is first activated.
		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T b = new T { gameObject = this };
			components.Add (b);
			b.Wake ();
			return b;
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		bool awake, started;
		readonly List<(string method, float due)> invokes = new List<(string, float)> ();
		public void Invoke (string methodName, float time) { invokes.Add ((methodName, Time.time + time)); }
		internal void Wake () {
			if (!awake && gameObject.activeSelf) { awake = true; Call ("Awake"); }
		}
		internal void Begin () {
			if (!started) { started = true; Call ("Start"); }
		}
		internal void RunInvokes () {
			foreach (var i in invokes.ToArray ())
				if (i.due <= Time.time) { invokes.Remove (i); Call (i.method); }
		}
		internal void Call (string method) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke (this, null);
		}
	}

	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static Action<int> buildScene;
		// One frame: Start once, FixedUpdate unless paused, Update, then Invokes that are due.
		public static void Frame () {
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			MonoBehaviour[] all = objects.Where (o => o.activeSelf).SelectMany (o => o.components).ToArray ();
			foreach (MonoBehaviour b in all) b.Begin ();
			if (Time.timeScale > 0)
				foreach (MonoBehaviour b in all) b.Call ("FixedUpdate");
			foreach (MonoBehaviour b in all) b.Call ("Update");
			foreach (MonoBehaviour b in all) b.RunInvokes ();
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	// Kept as key=value lines in a file of the working folder, so they outlive a run of the game.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> Load () {
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
		}
		public static int GetInt (string key, int defaultValue) { return Load ().TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Load ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static bool isPlaying = true;
		// Drops the loaded scene's objects and has the host build the new one; statics survive.
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.objects.Clear ();
			Engine.buildScene?.Invoke (index);
		}
		public static void Quit () { isPlaying = false; }
		public static void OpenURL (string url) { Console.WriteLine ("Opened " + url); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
