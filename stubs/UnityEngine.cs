// Stand-in for the Unity engine, which is not on these machines: just the UnityEngine members that
// the scripts in src/ call, each doing its plain work. Host.cs runs the engine's frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// False once destroyed, as in Unity.
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		// Both take effect at the end of the frame.
		public static void Destroy (Object o) { Host.doomed.Add (o); }
		public static void DestroyObject (Object o) { Destroy (o); }
		public static void DontDestroyOnLoad (Object o) { Host.kept.Add (o); }

		internal virtual void Kill () { destroyed = true; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// Unlike Unity, which runs Awake inside AddComponent on an active object, this stub only
		/// records the component; Host wakes it on the next Load or frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this, name = name };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return GetComponent<T> (); }

		// Calls the method on every script of the object, as a physics message does.
		public void SendMessage (string method, object value) {
			// Here a method that no script has is skipped silently, while Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				Host.Send (b, method, value);
		}

		// Only active objects are found.
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.objects.Where (g => g.activeSelf && g.tag == tag).ToArray (); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }

		internal override void Kill () {
			Host.objects.Remove (this);
			foreach (Component c in components)
				c.Kill ();
			base.Kill ();
		}
	}

	// No hierarchy: the object itself stands for its children and parents.
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInParent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string method, float time) { Host.invokes.Add ((this, method, Host.time + time)); }

		// Runs to its first yield at once, then one step a frame.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				Host.routines.Add ((this, routine));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Along the object's own axes.
		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }

		// Eulers in degrees, turned about Z, then X, then Y.
		public void Rotate (Vector3 eulers) {
			const float r = MathF.PI / 180;
			rotation = rotation * new Quaternion (Num.Quaternion.CreateFromYawPitchRoll (eulers.y * r, eulers.x * r, eulers.z * r));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (Num.Vector3 v) : this (v.X, v.Y, v.Z) { }
		internal Num.Vector3 n { get { return new Num.Vector3 (x, y, z); } }

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return n.Length (); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 (); } }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.n + b.n); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.n - b.n); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.n * d); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion (Num.Quaternion q) : this (q.X, q.Y, q.Z, q.W) { }
		internal Num.Quaternion n { get { return new Num.Quaternion (x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) { return new Quaternion (Num.Quaternion.Lerp (a.n, b.n, t)); }

		// The rotation that turns +Z to forward, keeping +Y up.
		public static Quaternion LookRotation (Vector3 forward) {
			Num.Vector3 f = Num.Vector3.Normalize (forward.n), r = Num.Vector3.Normalize (Num.Vector3.Cross (Num.Vector3.UnitY, f)), u = Num.Vector3.Cross (f, r);
			return new Quaternion (Num.Quaternion.CreateFromRotationMatrix (new Num.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.n * b.n); }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return new Vector3 (Num.Vector3.Transform (v.n, q.n)); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
	}

	public static class Time {
		public static float timeScale = 1;
		// The frame's time times timeScale.
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// The scene changes at the end of the frame.
		public static void LoadLevel (int index) { Host.pending = index; }
		public static void Quit () { Host.quit = true; }
	}

	public static class PlayerPrefs {
		public static int GetInt (string key) { int value; Host.prefs.TryGetValue (key, out value); return value; }
		/// <summary>
		/// Values live only in Host.prefs while the process runs, unlike Unity, which keeps
		/// PlayerPrefs across runs.
		/// </summary>
		public static void SetInt (string key, int value) { Host.prefs [key] = value; }
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains (key); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;
		/// <summary>
		/// Play only sets isPlaying and makes no sound; unlike Unity, the flag does not clear when
		/// a clip that does not loop ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class Sprite : Object { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;

		// A force acts for one 50 Hz physics step on a body of mass 1; a kinematic body ignores it.
		public void AddForce (Vector3 force) {
			if (!isKinematic)
				velocity += force * 0.02f;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Collider : Component { }

	public class CharacterController : Collider {
		// The ground is flat at y = 0.
		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			p.y = Math.Max (p.y, 0);
			transform.position = p;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.GetValueOrDefault (name); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour {
		public float value;
	}
}

namespace UnityEngine.SocialPlatforms {
	// Only here for the scripts' using directive.
	public interface ISocialPlatform { }
}
