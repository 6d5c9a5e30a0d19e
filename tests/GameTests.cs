/*
 * Drives the game through Program.Start and Program.Command lines, as the example program's input
 * would, then reads the resulting state straight from the stub engine: objects by name from
 * Host.objects, PlayerPrefs values and captured console output. A command that changes scene takes
 * effect only after a following frames command, because the stub applies LoadLevel at the end of a
 * frame, and keys likewise last one frame. Load never clears Host.prefs, so values from an earlier
 * Start in the same test carry into the next scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test for each part of the game, played through the example program's scenes, commands and
/// frames. Each test sets the PlayerPrefs keys that it relies on.
/// </summary>
public class GameTests {
	/// <summary>
	/// Command prints its errors rather than throwing, so a failed line shows up only through a
	/// later assertion.
	/// </summary>
	static void Run (params string[] lines) {
		foreach (string line in lines)
			Program.Command (line);
	}

	/// <summary>
	/// Null for an object that was destroyed, since Kill removes it from Host.objects; Get and
	/// Active then throw.
	/// </summary>
	static GameObject Find (string name) { return Host.objects.FirstOrDefault (g => g.name == name); }
	static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	static bool Active (string name) { return Find (name).activeSelf; }

	/// <summary>
	/// Console.Out is not restored, so everything printed afterwards, ad stub lines included, goes
	/// into this writer.
	/// </summary>
	static StringWriter Capture () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		return output;
	}

	[Fact]
	public void MainMenuRatesOnceThenExitsAndPlays () {
		StringWriter output = Capture ();
		// Starting at scene 2, each Back click is followed by a frame so the pending load happens:
		// 2 to 1, then 1 to 0.
		Program.Start (2);
		Run ("click Exc_LevelSelection.ButtonBack", "frames 1", "click VehicleSelection.BackButton", "frames 1");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Contains ("rate us page", output.ToString ());
		Assert.DoesNotContain ("HeyZap", output.ToString ());
		Assert.Equal (0, PlayerPrefs.GetInt ("RateUs"));
		Program.Start (0);
		Assert.Contains ("HeyZap", output.ToString ());

		Run ("click MainMenuScript.ButtonExit");
		Assert.True (Active ("exitDia"));
		Assert.False (Active ("ButtonPlay"));
		Find ("exitDia").SetActive (false);
		Run ("click MainMenuScript.ButtonExit");
		Assert.False (Active ("exitDia"));
		Run ("click MainMenuScript.ButtonNo");
		Assert.True (Active ("ButtonPlay"));
		Run ("click MainMenuScript.ButtonExit");
		Assert.True (Active ("exitDia"));
		Run ("click MainMenuScript.ButtonNo", "click MainMenuScript.ButtonPlay", "frames 1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void TruckSelectionWrapsAndRefusesALockedTruck () {
		PlayerPrefs.SetInt ("Vehicle2", 0);
		PlayerPrefs.SetInt ("Vehicle4", 1);
		Program.Start (1);
		// From the first truck, Show_Previous is expected to wrap to index 3, Truck4, whose price
		// 800 is the bus4Price set in Scenes.
		Run ("click VehicleSelection.Show_Previous", "frames 1");
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedTruck"));
		Assert.True (Active ("Truck4"));
		Assert.False (Active ("Truck1"));
		Assert.False (Active ("lockedBus"));
		Assert.Equal ("800", Get<Text> ("price").text);
		Run ("key RightArrow", "frames 2");
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedTruck"));
		Assert.Equal ("Free", Get<Text> ("price").text);

		Run ("click VehicleSelection.Show_Next", "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedTruck"));
		Assert.True (Active ("lockedBus"));
		Assert.Equal ("400", Get<Text> ("price").text);
		// Index 1 is the locked truck: per the assertions, Play does not change scene, and neither
		// the left key nor Show_Previous moves off it while diaBusLocked is open.
		Run ("click VehicleSelection.Play", "key LeftArrow", "frames 1", "click VehicleSelection.Show_Previous");
		Assert.True (Active ("diaBusLocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedTruck"));
		Assert.Equal (1, Application.loadedLevel);

		Run ("click VehicleSelection.ButtonOK", "key LeftArrow", "frames 1");
		Assert.False (Active ("diaBusLocked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedTruck"));
		Run ("click VehicleSelection.Play", "frames 1");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ABalanceEqualToThePriceBuysTheTruck () {
		PlayerPrefs.SetInt ("Vehicle2", 0);
		Program.Start (1);
		int price = Get<VehicleSelection> ("VehicleSelection").bus2Price;
		// One below the price (399 when bus2Price is 400), which must be refused without spending.
		PlayerPrefs.SetInt ("totalScore", price - 1);
		Run ("click VehicleSelection.Show_Next", "click VehicleSelection.UnlockButton");
		Assert.True (Active ("diaBusLocked"));
		Assert.Equal (price - 1, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vehicle2"));

		PlayerPrefs.SetInt ("totalScore", price);
		Run ("click VehicleSelection.ButtonOK", "click VehicleSelection.UnlockButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("totalScore"));
		Assert.False (Active ("lockedBus"));
		Assert.False (Active ("diaBusLocked"));
		Run ("click VehicleSelection.Play", "frames 1");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionOpensTheUnlockedLevels () {
		// With 2 unlocked levels the assertions expect three open buttons, Level1 to Level3 (i <=
		// 3).
		PlayerPrefs.SetInt ("unlockedLevels", 2);
		Program.Start (2);
		for (int i = 1; i <= 10; i++) {
			Assert.Equal (i <= 3, Get<Button> ("Level" + i).enabled);
			Assert.Equal (i <= 3, Get<Image> ("Level" + i).sprite != null);
		}

		StringWriter output = Capture ();
		// 15 is above the totalLevels of 10 set in Scenes, so Level10 is the last level that can
		// open.
		PlayerPrefs.SetInt ("unlockedLevels", 15);
		Program.Start (2);
		// The script logs the count it uses.
		Assert.Contains ("\n10\n", output.ToString ());
		Assert.True (Get<Button> ("Level10").enabled);
		// The 5 reaches OpenLevel as an int; loading shows at once, but scene 5 loads only after
		// the next frame.
		Run ("click Exc_LevelSelection.OpenLevel 5");
		Assert.True (Active ("loading"));
		Run ("frames 1");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void ALevelCountsDownAndEndsInSuccessOrFailure () {
		PlayerPrefs.SetInt ("SelectedTruck", 1);
		PlayerPrefs.SetInt ("unlockedLevels", 0);
		PlayerPrefs.SetInt ("totalScore", 0);
		Program.Start (12);
		UIScript ui = Get<UIScript> ("UIScript");
		Assert.Equal ("Train is burning after accident drive the fire truck fastly", ui.objectiveText.text);
		Assert.Equal (0.5f, Time.timeScale);
		// 60 frames at timeScale 0.5 are 0.5 s of game time, yet gametime is expected to be still
		// 100 before BtnOk.
		Run ("frames 60");
		Assert.Equal (100, ui.gametime);

		Run ("click UIScript.BtnOk", "frames 60");
		Assert.True (Active ("Vehicle2"));
		Assert.False (Active ("Vehicle1"));
		Assert.False (Active ("pipe"));
		Assert.True (Active ("parking"));
		Assert.Equal ("99", ui.timeText.text);
		float left = ui.gametime;
		Run ("click UIScript.Btn_Paused", "frames 60");
		Assert.True (Active ("dia_pause"));
		Assert.Equal (left, ui.gametime);
		Run ("click UIScript.Btn_Resume", "frames 60");
		Assert.False (Active ("dia_pause"));
		Assert.True (ui.gametime < left);

		Run ("click UIScript.BtnOk2", "click UIScript.BtnOk3");
		Assert.True (Active ("pipe") && Active ("cam"));
		Assert.False (Get<Rigidbody> ("Player").isKinematic);
		// Clicked twice from a score of 0, yet 200 is expected, so the reward must count once.
		Run ("click UIScript.Dia_Success", "click UIScript.Dia_Success");
		Assert.True (Active ("dia_success"));
		Assert.Equal (200, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (10, PlayerPrefs.GetInt ("unlockedLevels"));
		Run ("click UIScript.Btn_Next", "frames 1");
		Assert.Equal (1, Application.loadedLevel);

		// Start keeps Host.prefs, so scene 3 begins with totalScore 200 and unlockedLevels 10; its
		// success adds 200 more, the 400 checked at the end.
		Program.Start (3);
		Run ("click UIScript.BtnOk", "click UIScript.Dia_Success", "click UIScript.Btn_Next", "frames 1");
		Assert.Equal (10, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.Equal (4, Application.loadedLevel);
		// 6010 frames are about 100.2 s at timeScale 1, more than the 100 that gametime starts
		// from.
		Run ("click UIScript.BtnOk", "frames 6010");
		Assert.True (Active ("dia_failed"));
		Assert.Equal (400, PlayerPrefs.GetInt ("totalScore"));
	}

	[Fact]
	public void PatientsWalkToTheAmbulanceOnceItParks () {
		Program.Start (3);
		// With no object tagged Player, as before BtnOk shows a truck, the patients wait.
		StringWriter output = Capture ();
		// While inactive, the Player is skipped by Host's script loop and by the tag lookups;
		// Host.Send would print the type name of anything a patient script threw, which the check
		// below looks for.
		Find ("Player").SetActive (false);
		Run ("frames 1");
		Assert.DoesNotContain ("Exception", output.ToString ());
		Find ("Player").SetActive (true);
		Run ("click UIScript.BtnOk", "frames 30");
		Assert.Equal (6, Find ("Patient").transform.position.z);
		Assert.False (Get<Animator> ("Patient").GetBool ("walk"));
		// Parking.OnTriggerEnter sees the tag parking on the passed Collider and sets chk.
		Run ("enter Player parking", "frames 70");
		Assert.True (Get<Animator> ("Patient").GetBool ("walk"));
		// In 70 frames the patient is expected to have walked about 1.6 to 1.9 units from z = 6.
		Assert.InRange (Find ("Patient").transform.position.z, 4.1f, 4.4f);
		// Turning toward the Player, the patient stays upright.
		Assert.Equal (1, Find ("Patient").transform.up.y, 4);
		Run ("frames 20");
		Assert.Null (Find ("Patient"));
		Assert.Equal (-6, Find ("Patient1").transform.position.z);
		Run ("enter Player parking1", "frames 90");
		Assert.Null (Find ("Patient1"));
	}

	[Fact]
	public void ThePlaneHitsACarThenStopsAndSettles () {
		Program.Start (3);
		Run ("click UIScript.BtnOk");
		Transform plane = Find ("Plane").transform;
		AudioSource sound = Get<AudioSource> ("Plane");
		Assert.Equal ("propeller", sound.clip.name);
		Run ("hit Plane Car", "frames 30");
		Assert.False (Get<MoveForward> ("Car").enabled);
		Assert.True (Get<Rigidbody> ("Car").velocity.x > 0);
		Assert.True (Active ("blast") && Active ("fire1") && Active ("fire2"));
		Assert.Equal ("blast", sound.clip.name);
		Assert.False (sound.loop);
		// The assertions trace three phases: the plane keeps moving toward lower z for 36 more
		// frames, then holds still, and becomes kinematic within the following 60 frames.
		float z = plane.position.z;
		Run ("frames 36");
		Assert.True (plane.position.z < z);
		z = plane.position.z;
		Run ("frames 30");
		Assert.Equal (z, plane.position.z);
		Assert.False (Get<Rigidbody> ("Plane").isKinematic);
		Run ("frames 60");
		Assert.True (Get<Rigidbody> ("Plane").isKinematic);

		Program.Start (3);
		// Hitting Car2 instead is expected to stop the plane after one frame and destroy Car2.
		Run ("click UIScript.BtnOk", "hit Plane Car2", "frames 1");
		plane = Find ("Plane").transform;
		z = plane.position.z;
		Run ("frames 1");
		Assert.Equal (z, plane.position.z);
		Assert.Null (Find ("Car2"));
		Assert.True (Active ("blast"));
	}

	[Fact]
	public void OneMusicPlaysOnAcrossScenes () {
		Program.Start (0);
		SoundManagerGame music = SoundManagerGame.instance;
		Assert.Single (Host.objects, g => g.name == "Music");
		Assert.Equal (0.5f, music.GetComponent<AudioSource> ().volume);
		Assert.Equal (Find ("Main Camera").transform.position, music.transform.position);
		Run ("click MainMenuScript.ButtonPlay", "frames 1", "click VehicleSelection.Play", "frames 1", "click Exc_LevelSelection.OpenLevel 3", "frames 2");
		Assert.True (music);
		Assert.Equal (0.1f, music.GetComponent<AudioSource> ().volume);
		// Scene 0 builds a new Music object each time; the assertions expect the first instance to
		// remain and only one Music to exist.
		Run ("click UIScript.Btn_MainMenu", "frames 1", "click VehicleSelection.BackButton", "frames 2");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Same (music, SoundManagerGame.instance);
		Assert.Single (Host.objects, g => g.name == "Music");
		Assert.Equal (0.5f, music.GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void CameraAndMotionHelpersFollowAndMove () {
		Program.Start (3);
		Run ("click UIScript.BtnOk", "click UIScript.BtnOk3");
		Transform player = Find ("Player").transform;
		player.position = new Vector3 (5, 0, 5);
		player.rotation = Quaternion.LookRotation (new Vector3 (1, 0, 0));
		Quaternion wheel = Find ("RR").transform.rotation;
		float walker = Find ("Walker").transform.position.z, car = Find ("Car").transform.position.z;
		Run ("frames 60");
		Assert.Equal (player.position, Find ("Main Camera").transform.position);
		Assert.Equal (player.rotation, Find ("Main Camera").transform.rotation);
		Assert.Equal (player.position, Find ("Marker").transform.position);
		Assert.Equal (Quaternion.identity, Find ("Marker").transform.rotation);
		// The wheels keep their rotation while the Player's velocity is zero; the velocity set
		// below is expected to turn RR and FL, which Fill made for WheelRotation's fields.
		Assert.Equal (wheel, Find ("RR").transform.rotation);
		Assert.InRange (Find ("Walker").transform.position.z - walker, 1.9f, 2.1f);
		Assert.InRange (Find ("Car").transform.position.z - car, 19.9f, 20.1f);

		Get<Rigidbody> ("Player").velocity = new Vector3 (0, 0, 6);
		Run ("frames 1");
		Assert.NotEqual (wheel, Find ("RR").transform.rotation);
		Assert.NotEqual (wheel, Find ("FL").transform.rotation);
	}
}
