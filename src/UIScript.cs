/*
 * Runs one play level's HUD and game state. Start resets the shared static flags, fills the
 * objective texts for the loaded scene and runs the game at half speed until BtnOk starts play;
 * after that, Update counts gametime down. Success, failure and pause each need a started,
 * unpaused, unfinished game, so whichever fires first blocks the others. Each of them freezes
 * time, mutes audio and hides hideAll until a button resumes play or loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour
{
		public GameObject objective2;
		public GameObject objective3;
		public GameObject objective4;
		public int score;
		private int shownTime; 
		public Text timeText,timeText1;
		public Text ScoreText;
		public Text mainTimeText;
		public GameObject objective;
		public Text objectiveText;
		public Text objectiveText2;
		public Text objectiveText3;
		public Text objectiveText4;
		public GameObject dia_pause;
		public GameObject dia_success;
		public GameObject dia_failed,loading;
		public GameObject timebar;
		public GameObject btn_pause;
		public GameObject[] hideAll;
		/// <summary>
		/// These flags are static, so other scripts can read them and they outlive scene loads;
		/// Start resets them for each level.
		/// </summary>
		public static bool isGameStart;
		public static bool isGameOver;
		public static bool isGamePuased;
		public static bool isBulletHit;
		public bool checktotalscore;
		public GameObject[] activeVehicles;
		public GameObject actioncam;
		public GameObject parking;
		public GameObject carcont;
		public GameObject pipe,cam;
		public float gametime = 150;
		public GameObject siren1, siren2;
		public GameObject[] pedestrians;
		public GameObject playerCar;

		void Awake(){
		}
	
		void Start(){

				AdsTest._HideAdMobBanner(true);

				// Collected here so BtnOk can hide them later; FindGameObjectsWithTag returns only
				// active objects.
				pedestrians = GameObject.FindGameObjectsWithTag("pedest");

				isBulletHit = false;

				// The build index of the loaded scene picks the objectives, so ObjectiveAssign
				// depends on the scene order in the build.
				ObjectiveAssign (Application.loadedLevel);

				isGamePuased = false;
				isGameOver = false;
				isGameStart = false;
				AudioListener.volume = 1;
				// Half speed lasts until BtnOk sets the scale back to 1 and starts the game.
				Time.timeScale = 0.5f;
				checktotalscore = false;

		}

		void AdCall ()
		{
			AdsTest._ShowAdmobIntertitial ();
		}

		//Assigns Objective according to the Level Selected
		void ObjectiveAssign(int levelNum){

				// Scenes 3 to 12 set a 100-second limit, except scene 10 which uses 150, and fill
				// four objective lines. Scenes 13 and 14 only clear the first line, and every
				// other index keeps the inspector values, 150 seconds by default.
				switch (levelNum) {
				case 0:{
								break;
						}
				case 1:{
								break;
						}
				case 2:{
								break;
						}
				case 3:{
								gametime = 100;
								objectiveText.text = "Train is burning after accident drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = string.Empty;
								objectiveText4.text = string.Empty;
								break;
						}
				case 4:{
								gametime = 100;
								objectiveText.text = "The railway station is on fire drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Drive the Ambulance to the Hospital";
								objectiveText4.text = "Drive the Ambulance to the Hospital";
								break;
						}

				case 5:{
								gametime = 100;
								objectiveText.text = "The terrorists have blasted the train drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Drive the Ambulance to the Hospital";
								objectiveText4.text = "Drive the Ambulance to the Hospital";
								break;
						}
				case 6:{
								gametime = 100;
								objectiveText.text = "Train is burning after accident drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Some robbers have burnt the bus after the robbey go and extinguish fire"; 
								objectiveText4.text = "Swipe on screen to move water pipe and extinguish fire";
								break;
						}
				case 7:{
								gametime = 100;
								objectiveText.text = "The railway station is on fire drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Take other patients";
								objectiveText4.text = "Drive the Ambulance to the Hospital";
								break;
						}

				case 8:{
								gametime = 100;
								objectiveText.text = "The terrorists have blasted the train drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";

								objectiveText3.text = "The house is on fire drive the fire truck fastly";
								objectiveText4.text = "Swipe on screen to move water pipe and extinguish fire";
								break;
						}
				case 9:{
								gametime = 100;
								objectiveText.text = "Train is burning after accident drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Some robbers have burnt the bus after the robbey go and extinguish fire"; 
								objectiveText4.text = "Swipe on screen to move water pipe and extinguish fire";
								break;
						}
				case 10:{
								gametime = 150;
								objectiveText.text = "The railway station is on fire drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Take other patients";
								objectiveText4.text = "Drive the Ambulance to the Hospital";
								break;
						}

				case 11:{
								gametime = 100;
								objectiveText.text = "The terrorists have blasted the train drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";

								objectiveText3.text = "The house is on fire drive the fire truck fastly";
								objectiveText4.text = "Swipe on screen to move water pipe and extinguish fire";
								break;
						}
				case 12:{
								gametime = 100;
								objectiveText.text = "Train is burning after accident drive the fire truck fastly";
								objectiveText2.text = "Swipe on screen to move water pipe and extinguish fire";
								objectiveText3.text = "Some robbers have burnt the bus after the robbey go and extinguish fire"; 
								objectiveText4.text = "Swipe on screen to move water pipe and extinguish fire";
								break;
						}

				case 13:{
								objectiveText.text = string.Empty;
								break;
						}

				case 14:{
								objectiveText.text = string.Empty;
								break;
						}
				case 15:{
								break;
						}
				case 16:{
								break;
						}
			
				case 17:{
								break;
						}
			
				case 18:{
								break;
						}
			
				case 19:{
								break;
						}
				case 20:{
								break;
						}

				case 21:{
								break;
						}

				case 22:{
								break;
						}

				default:{ 
								break;
						}

				}
		}
	
		void Update(){

				// The texts are written before shownTime is refreshed, so they show the value from
				// the previous frame.
				ScoreText.text = score.ToString();
				mainTimeText.text = shownTime.ToString();
				timeText.text = shownTime.ToString();
				timeText1.text = shownTime.ToString();
				// The cast truncates toward zero: 99.7 seconds shows as 99, and -0.3 shows as 0.
				shownTime = (int)gametime;

				if (!isGamePuased && !isGameOver && isGameStart) {
						// Counting stops while paused, after game over or before BtnOk. Once
						// gametime drops below 0, say from 0.01 to -0.01, the next frame calls
						// Dia_Failed, which sets isGameOver and ends the countdown.
						if (gametime >= 0f) {
								gametime -= Time.deltaTime;
						} else {
								Dia_Failed ();
						}
				}
		}

		public void Dia_Success ()
		{
				// Ignored while paused, before the start or after an ending, so only the first of
				// success or failure takes effect until the scene is reloaded.
				if (!isGamePuased && !isGameOver && isGameStart) {
						AdCall ();
						Time.timeScale = 0;
						// The unlock count is the scene index minus 2 and only ever rises:
						// finishing scene 5 saves 3 unless a higher value is already stored.
						if (PlayerPrefs.GetInt ("unlockedLevels") < Application.loadedLevel - 2) {
								PlayerPrefs.SetInt ("unlockedLevels", Application.loadedLevel - 2);
						}
						dia_success.SetActive (true);
						isGameOver = true;
						// Every win adds a fixed 200 to the saved totalScore, which the vehicle
						// screen spends.
						score = 200;
						DeactiveActiveAll (false);
						PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") + score);
						AudioListener.volume = 0;
				}
		}


		public void Dia_Failed ()
		{
				if (!isGamePuased && !isGameOver && isGameStart) {
						Time.timeScale = 0;
						AdCall ();
						AudioListener.volume = 0;
						isGameOver = true;
						dia_failed.SetActive (true);
						DeactiveActiveAll (false);
				}
		}

		public void Dia_Paused ()
		{

				// Pausing uses the same guard, so it does nothing before BtnOk or after an ending.
				if (!isGamePuased && !isGameOver && isGameStart) {
						AudioListener.volume = 0;
						isGamePuased = true;
						Time.timeScale = 0;
						dia_pause.SetActive (true);
						DeactiveActiveAll (false);
				}
		}

		public void Btn_MainMenu ()
		{
				Time.timeScale = 1;
				AudioListener.volume = 1;
				loading.SetActive(true);
				Application.LoadLevel (1);
	
		}

		public void Btn_Paused ()
		{
				Dia_Paused ();
				AdsTest._ShowChartboostIntertitial ();
		}

		public void Btn_Restart ()
		{
				Time.timeScale = 1;
				loading.SetActive(true);
				AudioListener.volume = 1;
				Application.LoadLevel (Application.loadedLevel);
		}

		public void Btn_Resume ()
		{
				// Resume skips the guard and undoes Dia_Paused: it clears the pause flag, restores
				// speed and sound, and shows hideAll again.
				isGamePuased = false;
				Time.timeScale = 1;
				AudioListener.volume = 1;
				dia_pause.SetActive (false);
				DeactiveActiveAll (true);
		}

		public void Btn_Next ()
		{
				loading.SetActive(true);
				AudioListener.volume = 1;
				Time.timeScale = 1;
				// Scenes below 12 go to the next index, and scene 12 or higher returns to index 1;
				// for example, 11 loads 12 and 12 loads 1.
				if (Application.loadedLevel < 12) {
						Application.LoadLevel (Application.loadedLevel + 1);

				} else {
						Application.LoadLevel(1);
				}
		}

		public void DeactiveActiveAll (bool active)
		{
				foreach (GameObject g in hideAll) {
						g.SetActive (active);
				}
		}

		/// <summary>
		/// Closes the first objective dialog and starts the game: it hides pedestrians, turns on
		/// the sirens and parking, turns off the action camera and sets full speed.
		/// </summary>
		public void BtnOk ()
		{
				foreach (GameObject g in pedestrians) {
						g.SetActive (false);
				}

				AudioListener.volume = 1;
				objective.SetActive (false);

				siren1.SetActive(true);
				siren2.SetActive(true);
				isGameStart = true;
				DeactiveActiveAll (true);
				Time.timeScale = 1;
				actioncam.SetActive (false);
				parking.SetActive (true);
				AudioListener.volume = 1;

				// Enables the vehicle whose index matches SelectedTruck, which the vehicle screen
				// saved; other entries stay as set in the scene.
				if (activeVehicles.Length != 0) {
						for (int i = 0; i <= activeVehicles.Length; i++) {
								if (i == PlayerPrefs.GetInt ("SelectedTruck")) {
										activeVehicles [i].SetActive (true);
								}
						}
				}
				// Pipe and cam are found by tag while still active and then stored, because
				// FindGameObjectWithTag cannot find them once they are disabled; BtnOk2 and BtnOk4
				// turn them back on through these references.
				pipe = GameObject.FindGameObjectWithTag("pipe");
				cam = GameObject.FindGameObjectWithTag("cam");
				pipe.SetActive(false);
				cam.SetActive(false);

		}

		public void BtnOk3(){

				AudioListener.volume = 1;
				objective3.SetActive (false);
				DeactiveActiveAll (true);
				Time.timeScale = 1;
				// Clearing isKinematic hands the Player-tagged body back to the physics engine.
				GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;
		}

		public void BtnOk2()
    {
				// Switches from driving to the water pipe: the pipe and camera come on and carcont
				// is turned off. BtnOk4 does the same for the fourth objective dialog.
				pipe.SetActive (true);
				cam.SetActive (true);
				AudioListener.volume = 1;
				objective2.SetActive (false);
				DeactiveActiveAll (true);
				carcont.SetActive (false);
				Time.timeScale = 1;

		}

		public void BtnOk4(){
				pipe.SetActive (true);
				cam.SetActive (true);
				AudioListener.volume = 1;
				objective4.SetActive (false);
				DeactiveActiveAll (true);
				carcont.SetActive (false);
				Time.timeScale = 1;
		}

		public void BtnLevels(){
				AudioListener.volume = 1;
				loading.SetActive(true);
				Application.LoadLevel(2);
		}

}
