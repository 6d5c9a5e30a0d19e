// Stand-in for Unity's player loop: the one entry that the example program (example/) and the
// tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int> ();
		// Keys down during the next frame.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		// Builds the objects of a scene, by build index.
		public static Action<int> builder;
		public static bool quit;

		internal static readonly HashSet<Object> kept = new HashSet<Object> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)> ();
		internal static float time;
		internal static int? pending;

		// Drops every object that DontDestroyOnLoad does not keep, then builds the scene and starts it.
		public static void Load (int scene) {
			pending = null;
			foreach (GameObject g in objects.ToArray ())
				if (!kept.Contains (g))
					g.Kill ();
			Application.loadedLevel = scene;
			builder (scene);
			Wake ();
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Wake ();
			foreach (MonoBehaviour b in Scripts ())
				if (b.enabled && b.started)
					Send (b, "Update");
			foreach (var i in invokes.Where (i => i.due <= time).ToArray ()) {
				invokes.Remove (i);
				if (i.owner)
					Send (i.owner, i.method);
			}
			foreach (var r in routines.ToArray ())
				if (!r.owner || !r.routine.MoveNext ())
					routines.Remove (r);
			foreach (GameObject g in objects.Where (g => g.activeSelf))
				foreach (Rigidbody body in g.GetComponents<Rigidbody> ())
					if (!body.isKinematic)
						body.transform.position += body.velocity * Time.deltaTime;
			foreach (Object o in doomed)
				o.Kill ();
			doomed.Clear ();
			keys.Clear ();
			if (pending != null)
				Load (pending.Value);
		}

		// Calls a message by name, private ones too; what a script throws is printed, as Unity's console does.
		public static void Send (MonoBehaviour target, string method, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null)
					m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		// Awake for scripts not yet woken, then Start for the enabled ones not yet started.
		static void Wake () {
			foreach (MonoBehaviour b in Scripts ())
				if (!b.awoken) {
					b.awoken = true;
					Send (b, "Awake");
				}
			foreach (MonoBehaviour b in Scripts ())
				if (b.enabled && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
		}

		// The scripts of the active objects, each checked when it is reached.
		static IEnumerable<MonoBehaviour> Scripts () {
			return objects.ToArray ().SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.gameObject.activeSelf && b);
		}
	}
}
