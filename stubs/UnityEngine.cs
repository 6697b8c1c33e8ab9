// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts and
// the start call, and the engine's part of running them (messages, frames, Invoke, scene loads).
// What would reach a device or another program is printed as a line.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object is false and equals null.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { bool an = !a, bn = !b; return an || bn ? an && bn : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		/// <summary>
		/// Only a GameObject original works here; Unity's Instantiate also clones a single
		/// component or an asset.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = ((GameObject)(Object)original).Copy (null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Host.Wake (copy);
			return (T)(Object)copy;
		}

		/// <summary>
		/// Destruction is immediate here, OnDestroy included, whereas Unity defers it to the end of
		/// the frame. Unity also accepts a component, which this cast rejects.
		/// </summary>
		public static void Destroy (Object o) {
			GameObject g = (GameObject)o;
			if (g.activeInHierarchy) Host.Sleep (g);
			Host.Kill (g);
		}

		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (Host.loading || was == activeInHierarchy) return;
			if (value) Host.Wake (this);
			else Host.Sleep (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			// The serializer gives public lists that are still null an empty list.
			foreach (FieldInfo f in typeof (T).GetFields ())
				if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition () == typeof (List<>) && f.GetValue (c) == null)
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			components.Add (c);
			if (!Host.loading && activeInHierarchy) Host.WakeOne (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>
		/// Inactive children are searched too, unlike Unity's default, which skips inactive
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public static GameObject Find (string name) { return Host.objects.Find (g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string tag) { return Host.objects.Find (g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray (); }

		internal GameObject Copy (Transform parent) {
			GameObject g = new GameObject (name) { tag = tag, active = active };
			g.transform.parent = parent;
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			foreach (Component c in components)
				if (c != transform) g.components.Add (c.CopyTo (g));
			foreach (Transform child in transform.children)
				child.gameObject.Copy (g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal Component CopyTo (GameObject g) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = g;
			copy.awake = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (awake && gameObject.activeInHierarchy) Host.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		// Runs the named method after that many seconds of scaled time.
		public void Invoke (string methodName, float time) { Host.invokes.Add (new Host.Call { target = this, method = methodName, time = time }); }
		public void CancelInvoke (string methodName) { Host.invokes.RemoveAll (c => c.target == this && c.method == methodName); }
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field: a parent neither moves nor drives it, unlike Unity, where a child's world
		/// position follows its parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform> ();
		Transform up;
		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove (this);
				up = value;
				if (value != null) value.children.Add (this);
			}
		}
		public Transform GetChild (int index) { return children [index]; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta) return target;
			float f = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}
	}

	public struct Quaternion { }
	public struct Color { public float r, g, b, a; }
	public class ScriptableObject : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class HideInInspector : Attribute { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { Host.Print ("sound: " + clip.name); }
	}

	public class Animator : Behaviour {
		/// <summary>
		/// Only prints the trigger and the root object's name; unlike Unity, no Animator parameter
		/// or state changes.
		/// </summary>
		public void SetTrigger (string name) {
			Transform t = transform;
			while (t.parent != null) t = t.parent;
			Host.Print ("animation: " + name + " on " + t.gameObject.name);
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return g ? g.GetComponent<Camera> () : null;
			}
		}
	}

	public static class Debug {
		public static void Log (object message) { Host.Print ("log: " + message); }
	}

	// Kept in memory for as long as the process runs.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.GetValueOrDefault (key); }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
	}

	public static class Application {
		public static string loadedLevelName { get { return Host.scene; } }
		public static void OpenURL (string url) { Host.Print ("open page: " + url); }
	}

	// The engine's side that a host program drives: scenes built in code, frames of a fixed step.
	public static class Host {
		public static float step = 0.02f;
		public static Action<string> buildScene;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Call> invokes = new List<Call> ();
		internal static bool loading;
		internal static string scene, next;

		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		public static void Print (string line) { Console.WriteLine (line); }

		internal static void Send (Component c, string message) {
			MethodInfo m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		static bool Enabled (Component c) { return !(c is Behaviour b) || b.enabled; }
		static bool Runs (Component c) { return !c.destroyed && Enabled (c) && c.gameObject.activeInHierarchy; }

		internal static void WakeOne (Component c) {
			if (!c.awake) {
				c.awake = true;
				Send (c, "Awake");
			}
			if (Runs (c)) Send (c, "OnEnable");
		}

		// The object has become active in the hierarchy: so have its children whose own flag is on.
		internal static void Wake (GameObject g) {
			foreach (Component c in g.components.ToArray ()) {
				WakeOne (c);
				if (!g.activeInHierarchy) return;
			}
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf) Wake (child.gameObject);
		}

		internal static void Sleep (GameObject g) {
			foreach (Component c in g.components.ToArray ())
				if (c.awake && Enabled (c)) Send (c, "OnDisable");
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf) Sleep (child.gameObject);
		}

		internal static void Kill (GameObject g) {
			g.destroyed = true;
			objects.Remove (g);
			foreach (Component c in g.components) {
				c.destroyed = true;
				if (c.awake) Send (c, "OnDestroy");
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Kill (child.gameObject);
			g.transform.parent = null;
		}

		// Every root (all of them, or those not kept by DontDestroyOnLoad) is disabled, then destroyed.
		static void Unload (bool all) {
			List<GameObject> roots = objects.FindAll (g => g.transform.parent == null && (all || !g.kept));
			foreach (GameObject g in roots)
				if (g.activeInHierarchy) Sleep (g);
			foreach (GameObject g in roots) Kill (g);
		}

		public static void Reset () {
			Unload (true);
			invokes.Clear ();
			scene = next = null;
			Time.timeScale = 1;
		}

		public static void Frame () {
			Time.deltaTime = step * Time.timeScale;
			List<Component> live = new List<Component> ();
			foreach (GameObject g in objects) live.AddRange (g.components);
			foreach (Component c in live)
				if (!c.started && Runs (c)) {
					c.started = true;
					Send (c, "Start");
				}
			foreach (Component c in live)
				if (c.started && Runs (c)) Send (c, "Update");
			foreach (Call call in invokes.ToArray ()) {
				call.time -= Time.deltaTime;
				if (call.time <= 0 && invokes.Remove (call) && !call.target.destroyed) Send (call.target, call.method);
			}
			if (next == null) return;
			Unload (false);
			scene = next;
			next = null;
			Print ("scene loaded: " + scene);
			int first = objects.Count;
			loading = true;
			buildScene (scene);
			loading = false;
			foreach (GameObject g in objects.GetRange (first, objects.Count - first))
				if (g.transform.parent == null && g.activeInHierarchy) Wake (g);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color;
	}

	public class Button : Behaviour {
		/// <summary>
		/// A plain Action, where Unity's onClick is an event with listeners; assigning it replaces
		/// whatever was there.
		/// </summary>
		public Action onClick;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) { Host.next = sceneName; }
	}
}

namespace UnityEngine.Advertisements { }
