// The example program: does the host's part for the scripts in src/. It loads the main menu, then
// reads one command a line (see the README) until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// One frame is 1/60 s of real time; Host.Frame scales it by Time.timeScale, so 60 frames
	/// advance game time by 1 s at scale 1 and by 0.5 s at scale 0.5.
	/// </summary>
	const float frame = 1 / 60f;

	public static void Main () {
		Start (0);
		string line;
		// Host.quit is tested before each read, so once a script calls Application.Quit no further
		// line is read.
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	// Loads the scene and runs its first frame.
	public static void Start (int scene) {
		// Load calls the builder, so it must be set first; setting it here lets the tests call
		// Start without Main.
		Host.builder = Scenes.Build;
		Host.Load (scene);
		Host.Frame (frame);
	}

	public static void Command (string line) {
		// Runs of spaces give no empty words; a blank line leaves w empty, FirstOrDefault yields
		// null and the default case reports it.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault ()) {
			case "frames":
				// A missing or non-numeric count throws into the catch below; a count of zero or
				// less runs no frame.
				for (int i = int.Parse (w [1]); i > 0; i--)
					Host.Frame (frame);
				break;
			case "key":
				// Host clears keys at the end of every frame, so a key only counts if a frames
				// command follows it.
				Host.keys.Add (Enum.Parse<KeyCode> (w [1]));
				break;
			case "click":
				// Every word after the target becomes a boxed int argument: "click
				// Exc_LevelSelection.OpenLevel 5" calls OpenLevel (5).
				Click (w [1].Split ('.'), w.Skip (2).Select (a => (object)int.Parse (a)).ToArray ());
				break;
			case "hit":
				Find (w [1]).SendMessage ("OnCollisionEnter", new Collision { gameObject = Find (w [2]) });
				Find (w [2]).SendMessage ("OnCollisionEnter", new Collision { gameObject = Find (w [1]) });
				break;
			case "enter":
				// Each side gets the other object's first Collider, or null when it has none.
				Find (w [1]).SendMessage ("OnTriggerEnter", Find (w [2]).GetComponent<Collider> ());
				Find (w [2]).SendMessage ("OnTriggerEnter", Find (w [1]).GetComponent<Collider> ());
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}

	// Calls a public method of the loaded scene's script, as a button wired in the scene would.
	static void Click (string[] target, object[] args) {
		// Searches every object, inactive ones too, and takes the first script whose type name
		// matches; a target without a dot makes target [1] throw, which Command catches.
		MonoBehaviour script = Host.objects.SelectMany (g => g.GetComponents<MonoBehaviour> ()).FirstOrDefault (b => b.GetType ().Name == target [0]);
		if (script == null || script.GetType ().GetMethod (target [1]) == null)
			Console.WriteLine ("unknown: " + string.Join (".", target));
		else
			Host.Send (script, target [1], args);
	}

	static GameObject Find (string name) {
		GameObject g = Host.objects.FirstOrDefault (o => o.name == name);
		if (g == null)
			throw new ArgumentException ("no object named " + name);
		return g;
	}

	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (GameObject g in Host.objects)
			Console.WriteLine (g.name + " [" + g.tag + "] " + (g.activeSelf ? "active " : "inactive ") + g.transform.position
				+ Of<Text> (g, t => "text \"" + t.text + "\"")
				+ Of<Slider> (g, s => "slider " + s.value)
				+ Of<Button> (g, b => "button " + (b.enabled ? "on" : "off"))
				+ Of<Image> (g, i => "sprite " + (i.sprite ? i.sprite.name : "none"))
				+ Of<AudioSource> (g, a => "audio " + (a.clip ? a.clip.name : "none") + (a.loop ? " loop" : "") + (a.isPlaying ? " playing" : "") + " volume " + a.volume)
				+ Of<Rigidbody> (g, r => "body " + r.velocity + (r.isKinematic ? " kinematic" : "")));
		foreach (var p in Host.prefs)
			Console.WriteLine ("PlayerPrefs " + p.Key + " = " + p.Value);
	}

	static string Of<T> (GameObject g, Func<T, string> state) where T : Component {
		T c = g.GetComponent<T> ();
		return c ? ", " + state (c) : "";
	}
}
