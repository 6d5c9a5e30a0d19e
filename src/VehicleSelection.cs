/*
 * Runs the truck selection screen. GOList holds the trucks and _currentID names the one shown.
 * Browsing by buttons or arrow keys wraps around the list, reapplies the lock overlay and saves
 * the index as SelectedTruck, which UIScript later uses to enable the matching vehicle. Locked
 * trucks are bought from the saved totalScore and recorded as owned in the Vehicle2 to Vehicle4
 * prefs. While isBusLocked is set, the locked dialog is open and browsing and UI refresh pause
 * until ButtonOK.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class VehicleSelection : MonoBehaviour
{
		public GameObject[] GOList;
		/// <summary>
		/// Index into GOList of the truck on display; ShowID wraps it back into range for single
		/// steps.
		/// </summary>
		private int _currentID;
		public GameObject handle;
		public GameObject topspeed;
		public GameObject accelration;
		private Slider hand;
		private Slider top;
		private Slider accel;
		public Transform GOLocationSpot;//Origin
		public Text totalCash;
		public Text handling;
		public Text suspension;
		public Text topSpeed;
		public Text price;
		int totalEarning;
		public GameObject lockedInfo;
		public GameObject[] lockedBuses;
		public int bus1Price;
		public int bus2Price;
		public int bus3Price;
		public int bus4Price;
		public GameObject car1spec;
		public GameObject car2spec;
		public GameObject car3spec;
		public GameObject diaBusLocked;
		public bool isBusLocked;
		bool isPlayTrue;
		bool isVehicleLocked;

		public void BackButton(){

				Application.LoadLevel (Application.loadedLevel - 1);
		} 

		void Start ()
		{

			AdsTest._ShowAdMobBanner(AdmobAd.BannerAdType.BANNER_BOTTOM, AdmobAd.AdLayout.BOTTOM_RIGHT);
	
				hand = handle.GetComponent<Slider> ();
				accel = accelration.GetComponent<Slider> ();
				top = topspeed.GetComponent<Slider> ();
				// Alternates ads through VehSelectionAds on each visit: 0 shows an AdMob
				// interstitial and stores 1, while 1 starts a Unity ad and stores 0.
				if (PlayerPrefs.GetInt ("VehSelectionAds") == 0) {
						
						AdsTest._ShowAdmobIntertitial ();
						PlayerPrefs.SetInt ("VehSelectionAds", 1);	
				} else {
						Advertisement.Initialize(AdsTest.UnityAdsId, false);
						StartCoroutine(ShowUnityAdWhenReady());
						PlayerPrefs.SetInt ("VehSelectionAds", 0);	
				}

				isVehicleLocked = false;
				totalEarning = PlayerPrefs.GetInt ("totalScore");
				// Each visit starts from truck 0, so the saved choice is reset until the player
				// browses.
				PlayerPrefs.SetInt ("SelectedTruck", 0);
				_currentID = 0;//start from 0
		
				if (GOLocationSpot == null) {
						GOLocationSpot = this.transform;
				}
				// All trucks are hidden first. ShowID(0) then hides index 0, which _currentID
				// already names, and shows it again, leaving only truck 0 visible.
				foreach (GameObject vehicle in GOList) {
						vehicle.SetActive (false);
				}
				ShowID (0);
		}
		
		/// <summary>
		/// Polls once per frame until Unity Ads reports ready, then shows one ad.
		/// </summary>
		private IEnumerator ShowUnityAdWhenReady() {
			while (!Advertisement.IsReady())
				yield return null;
			
			Advertisement.Show();
		}
		
		/// <summary>
		/// A locked truck opens the locked dialog instead of loading the next scene.
		/// </summary>
		public void Play(){
				if (!isVehicleLocked) {
						Application.LoadLevel (Application.loadedLevel + 1);
				} else {
						diaBusLocked.SetActive (true);
						isBusLocked = true;
				}
		}

		public void UnlockButton(){
				unlockFunction ();
		}

		//Sets the UI according to the shown Truck
		public void UiManager (int n)
		{
				// Ids 0 to 2 set stats and price, id 3 only the bus4Price that unlockFunction charges.
				if (n == 0) {
						top.value = 30f;
						hand.value = 30f;
						accel.value = 40f;
						price.text = "Free";
				} else if (n == 1) {
						top.value = 40f;
						hand.value = 60f;
						accel.value = 70f;
						price.text = bus2Price.ToString ();
			
			
				} else if (n == 2) {

						top.value = 70f; 
						hand.value = 80f; 
						accel.value = 50f; 
						price.text = bus3Price.ToString ();
			
				} else if (n == 3) {
						price.text = bus4Price.ToString ();
				}
		}

		//Shows the next Item
		public void Show_Next(){
				ShowNext ();
		}

		//Shows the Previous Item
		public void Show_Previous(){
				ShowPrevious ();
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel (Application.loadedLevel - 1);
				}

				// Stats and cash are redrawn every frame so a purchase shows at once; both stop
				// updating while the locked dialog is open.
				if (!isBusLocked) {
						UiManager (_currentID);
						totalCash.text = totalEarning.ToString ();
				}

				if (!isBusLocked) {
						if (Input.GetKeyDown (KeyCode.RightArrow)) {
								ShowNext ();
						}
						if (Input.GetKeyDown (KeyCode.LeftArrow)) {
								ShowPrevious ();
						}
				}
		}

		//Do when Next is Clicked
		void ShowNext ()
		{
				// setLocks reads _currentID, so it runs after ShowID to apply the lock for the
				// truck now shown.
				if (!isBusLocked) {

						//Show the next prefab
						ShowID (_currentID + 1);
						setLocks ();
						PlayerPrefs.SetInt ("SelectedTruck", _currentID);
				}
		}


		void ShowPrevious ()
		{

				if (!isBusLocked) {
						setLocks ();
						ShowID (_currentID - 1);
						setLocks ();
						PlayerPrefs.SetInt ("SelectedTruck", _currentID);
				}
		}

		void ShowID (int ID)
		{

				// Wraps by one step only: with four trucks, 4 becomes 0 and -1 becomes 3.
				if (ID == GOList.Length) {
						ID = 0;		
				} else if (ID <= -1) {
						ID = GOList.Length - 1;

				}
				//disable current child
				GOList [_currentID].SetActive (false);
				//Set new ID
				_currentID = ID;
				//Enable new Active child
				GOList [_currentID].SetActive (true);

				Debug.Log (_currentID);
		}	

		/// <summary>
		/// Only the branch for _currentID acts, and truck 0 does nothing. A short balance opens the
		/// locked dialog and changes nothing saved.
		/// </summary>
		void unlockFunction ()
		{

				// A purchase needs at least the price. At a price of 500, a balance of exactly 500
				// buys the truck and leaves 0.
				if (_currentID == 1 && PlayerPrefs.GetInt ("totalScore") >= bus2Price) {
						Debug.Log ("Unlocked");
						// Saves the reduced balance, refreshes the cached totalEarning that Update
						// shows, and stores Vehicle2 as 1 so setLocks treats the truck as owned.
						PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - bus2Price);
						totalEarning = PlayerPrefs.GetInt ("totalScore");
						PlayerPrefs.SetInt ("Vehicle2", 1);
						lockedBuses [0].SetActive (false);
						isBusLocked = false;
						isVehicleLocked = false;

				
				} else if (_currentID == 1) {
						Debug.Log ("locked");
						diaBusLocked.SetActive (true);
						isBusLocked = true;
				}

				if (_currentID == 2 && PlayerPrefs.GetInt ("totalScore") >= bus3Price) {
						Debug.Log ("Unlocked2");
						PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - bus3Price);
						totalEarning = PlayerPrefs.GetInt ("totalScore");
						PlayerPrefs.SetInt ("Vehicle3", 1);
						lockedBuses [0].SetActive (false);
						isBusLocked = false;

						isVehicleLocked = false;
				} else if (_currentID == 2) {
						Debug.Log ("locked1");
						diaBusLocked.SetActive (true);
						isBusLocked = true;
				}

				if (_currentID == 3 && PlayerPrefs.GetInt ("totalScore") >= bus4Price) {
						Debug.Log ("Unlocked2");
						PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - bus4Price);
						totalEarning = PlayerPrefs.GetInt ("totalScore");
						PlayerPrefs.SetInt ("Vehicle4", 1);
						lockedBuses [0].SetActive (false);
						isBusLocked = false;

						isVehicleLocked = false;
				} else if (_currentID == 3) {
						Debug.Log ("locked1");
						diaBusLocked.SetActive (true);
						isBusLocked = true;
				}
		
		}

		/// <summary>
		/// Closes the locked dialog and lifts the browse freeze.
		/// </summary>
		public void ButtonOK(){
				diaBusLocked.SetActive (false);
				isBusLocked = false;
		}

		/// <summary>
		/// Sets isVehicleLocked and the single shared overlay at lockedBuses[0] from the Vehicle2
		/// to Vehicle4 prefs. A value of 0, the default for a missing key, locks the truck and 1
		/// unlocks it; other values or ids above 3 leave both unchanged.
		/// </summary>
		void setLocks(){
				Debug.Log("currnt id = " + _currentID);
				if (_currentID == 0) {
						isVehicleLocked = false;
						lockedBuses [0].SetActive (false);
				}

				if (_currentID == 1 && PlayerPrefs.GetInt ("Vehicle2") == 0) {
						lockedBuses [0].SetActive (true);
						isVehicleLocked = true;
				} else if (_currentID == 1 && PlayerPrefs.GetInt ("Vehicle2") == 1) {

						lockedBuses [0].SetActive (false);
						isVehicleLocked = false;
					
				}
		
				if (_currentID == 2 && PlayerPrefs.GetInt ("Vehicle3") == 0) {
						lockedBuses [0].SetActive (true);
						isVehicleLocked = true;
				} else if (_currentID == 2 && PlayerPrefs.GetInt ("Vehicle3") == 1) {

						lockedBuses [0].SetActive (false);
						isVehicleLocked = false;
					
				}
		
				if (_currentID == 3 && PlayerPrefs.GetInt ("Vehicle4") == 0) {
						lockedBuses [0].SetActive (true);
						isVehicleLocked = true;
				} else if (_currentID == 3 && PlayerPrefs.GetInt ("Vehicle4") == 1) {

						lockedBuses [0].SetActive (false);
						isVehicleLocked = false;
					
				}
		}

}
