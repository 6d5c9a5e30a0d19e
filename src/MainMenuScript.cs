/*
 * Runs the main menu: it starts ads, shows either a rate prompt or an ad depending on the RateUs
 * flag, and swaps the menu objects for an exit dialog.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
		public GameObject[] hideAll;
		public GameObject exitDia;
		bool isExitCalled;

		void Awake(){
				AdsTest.InitializAds ();
		}

		void Start(){
				AdsTest._ShowAdMobBanner();
				isExitCalled = false;

				// The level-select screen sets RateUs to 1, so the prompt shows once after each
				// visit there and the flag then drops to 0.
				if (PlayerPrefs.GetInt ("RateUs") == 1) {
						AdsTest.RateUs();
						PlayerPrefs.SetInt ("RateUs", 0);
				}
				else if(PlayerPrefs.GetInt ("RateUs") == 0) {
						AdsTest._ShowHeyZap();
				}
		}

		void Update(){
				if (Input.GetKeyDown(KeyCode.Escape))
				{
						AdsTest.ExitDialog();
				}
		}

		public void ButtonPlay(){			
				Application.LoadLevel (1);  
		} 

		public void ButtonMore(){
				AdsTest.MoreApps() ;

		}

		public void ButtonYes(){
				Application.Quit ();
		}

		public void ButtonNo(){
				isExitCalled = false;
				exitDia.SetActive (false);
				foreach (GameObject g in hideAll) {
						g.SetActive(true);
				}
		}

		public void ButtonExit(){
				// The flag stops repeated presses from reopening the dialog, and ButtonNo clears
				// it.
				if (!isExitCalled) {
						isExitCalled = true;
						exitDia.SetActive (true);
						foreach (GameObject g in hideAll) {
								g.SetActive (false);
						}
				}
		}

}
