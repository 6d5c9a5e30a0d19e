// The game's scenes by build index, as the Unity editor would lay them out: only the objects that
// the scripts' inspector fields and tags need, plain GameObjects named after their fields, no art.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Load calls this before Wake, so every field set here is in place before the scripts' Awake
	/// and Start. Indices 3 to 12, and any lower index not matched above, all build the same level
	/// layout; above 12 nothing is built.
	/// </summary>
	public static void Build (int scene) {
		if (scene == 0)
			MainMenu ();
		else if (scene == 1)
			TruckSelection ();
		else if (scene == 2)
			LevelSelection ();
		else if (scene <= 12)
			Level ();
		else
			Debug.Log ("Scene " + scene + " is not in the build");
	}

	static void MainMenu () {
		Obj ("Main Camera", "MainCamera").transform.position = new Vector3 (0, 1, -10);
		GameObject music = Obj ("Music");
		AudioSource source = music.AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = "music" };
		source.loop = true;
		source.Play ();
		music.AddComponent<SoundManagerGame> ().isPersistant = true;
		// Fill must run first: it creates exitDia and the other GameObject fields that the next
		// lines hide or read.
		MainMenuScript menu = Fill (Obj ("MainMenu").AddComponent<MainMenuScript> ());
		menu.exitDia.SetActive (false);
		menu.hideAll = new [] { Obj ("ButtonPlay"), Obj ("ButtonMore"), Obj ("ButtonExit") };
	}

	static void TruckSelection () {
		VehicleSelection trucks = Fill (Obj ("VehicleSelection").AddComponent<VehicleSelection> ());
		trucks.GOList = Objs ("Truck", 4);
		trucks.handle.AddComponent<Slider> ();
		trucks.topspeed.AddComponent<Slider> ();
		trucks.accelration.AddComponent<Slider> ();
		trucks.lockedBuses = new [] { Obj ("lockedBus", "Untagged", false) };
		trucks.diaBusLocked.SetActive (false);
		trucks.bus2Price = 400;
		trucks.bus3Price = 600;
		trucks.bus4Price = 800;
	}

	static void LevelSelection () {
		Exc_LevelSelection levels = Fill (Obj ("LevelSelection").AddComponent<Exc_LevelSelection> ());
		levels.totalLevels = 10;
		levels.newImage = new Sprite { name = "unlocked" };
		// Each of Level1 to Level10 gets an Image and a disabled Button, so a level opens only if
		// the script enables its button.
		levels.levels = Objs ("Level", 10).Select (g => {
			g.AddComponent<Image> ();
			Button b = g.AddComponent<Button> ();
			b.enabled = false;
			return b;
		}).ToArray ();
		levels.Levelpage2.SetActive (false);
		levels.loading.SetActive (false);
	}

	// Scenes 3 to 12: the HUD and dialogs, the ambulance and its patients, and the plane crash.
	static void Level () {
		UIScript ui = Fill (Obj ("UIScript").AddComponent<UIScript> ());
		// Fill has just made every one of these objects; they start hidden, and without Fill the
		// array would hold nulls and SetActive would throw.
		foreach (GameObject g in new [] { ui.objective2, ui.objective3, ui.objective4, ui.dia_pause, ui.dia_success, ui.dia_failed, ui.loading, ui.parking, ui.siren1, ui.siren2 })
			g.SetActive (false);
		ui.hideAll = new [] { ui.timebar, ui.btn_pause };
		ui.activeVehicles = Objs ("Vehicle", 4, false);
		// parking needs a Collider because the enter command passes the other object's Collider,
		// and Parking reads that Collider's tag.
		ui.parking.tag = "parking";
		ui.parking.AddComponent<Collider> ();
		ui.pipe.tag = "pipe";
		ui.cam.tag = "cam";
		// Three active objects tagged pedest; in Objs the tag argument comes after active.
		Objs ("Pedestrian", 3, true, "pedest");

		GameObject player = Obj ("Player", "Player");
		// Kinematic, so Host.Frame does not move the player by its velocity until something clears
		// the flag.
		player.AddComponent<Rigidbody> ().isKinematic = true;
		player.AddComponent<Collider> ();
		player.AddComponent<Parking> ();
		// Fill gives WheelRotation's Transform fields objects named after them, such as RR and FL,
		// whose rotations the tests check.
		Fill (player.AddComponent<WheelRotation> ());
		Obj ("Main Camera", "MainCamera").AddComponent<followplayer> ();
		Obj ("Marker").AddComponent<Targetpostion> ().target = player.transform;
		// Patient stands at z = 6 and Patient1 at z = -6.
		Patient<moving> ("Patient", 6);
		Patient<moving1> ("Patient1", -6);
		Obj ("parking1", "parking1").AddComponent<Collider> ();
		Obj ("Walker").AddComponent<run> ();

		GameObject plane = Obj ("Plane");
		plane.transform.position = new Vector3 (0, 0, 100);
		plane.AddComponent<AudioSource> ();
		plane.AddComponent<Rigidbody> ();
		PlaneCrash crash = plane.AddComponent<PlaneCrash> ();
		crash.speed = 30;
		crash.thrust = 500;
		crash.clip = new AudioClip { name = "blast" };
		crash.clip2 = new AudioClip { name = "propeller" };
		// blast, fire1 and fire2 start inactive.
		crash.blast = Obj ("blast", "Untagged", false);
		crash.fire = Objs ("fire", 2, false);
		GameObject car = Obj ("Car", "Car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<MoveForward> ();
		Obj ("Car2", "Car2");
	}

	/// <summary>
	/// The new () constraint is there because AddComponent requires it.
	/// </summary>
	static void Patient<T> (string name, float z) where T : MonoBehaviour, new () {
		GameObject g = Obj (name);
		g.transform.position = new Vector3 (0, 0, z);
		g.AddComponent<CharacterController> ();
		g.AddComponent<Animator> ();
		g.AddComponent<T> ();
	}

	static GameObject Obj (string name, string tag = "Untagged", bool active = true) {
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.SetActive (active);
		return g;
	}

	static GameObject[] Objs (string name, int count, bool active = true, string tag = "Untagged") {
		// Numbering starts at 1: Objs ("Level", 3) makes Level1, Level2 and Level3.
		return Enumerable.Range (1, count).Select (i => Obj (name + i, tag, active)).ToArray ();
	}

	// Gives each GameObject, Text and Transform field of the script an object named after the field.
	static T Fill<T> (T script) {
		// Only public instance fields of the static type T are scanned, so fields declared in a
		// subclass of T are skipped; fields of other types keep their values.
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.FieldType == typeof (GameObject))
				f.SetValue (script, Obj (f.Name));
			else if (f.FieldType == typeof (Text))
				f.SetValue (script, Obj (f.Name).AddComponent<Text> ());
			else if (f.FieldType == typeof (Transform))
				f.SetValue (script, Obj (f.Name).transform);
		}
		return script;
	}
}
