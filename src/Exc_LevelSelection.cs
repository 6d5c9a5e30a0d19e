/*
 * Runs a paged level-select screen. On start it reads the saved unlock count and caps it at
 * totalLevels, then gives every button up to that index the new sprite and an enabled Button,
 * leaving the others as set in the scene; the page and load methods are wired to UI buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exc_LevelSelection : MonoBehaviour {
		public GameObject Levelpage1,Levelpage2;
		public int totalLevels;
		int unlockedLevels;
		public GameObject loading;
		public Sprite newImage;
		public Button[] levels;

		void Start ()
		{
			
				AdsTest._ShowAdMobBanner(AdmobAd.BannerAdType.BANNER_BOTTOM,AdmobAd.AdLayout.BOTTOM_CENTER);

				PlayerPrefs.SetInt ("Level", 1);
				PlayerPrefs.SetInt ("RateUs", 1);

				// A missing key reads as 0, so a fresh save enables button 0 only, while a saved 3
				// enables buttons 0 to 3.
				if (PlayerPrefs.GetInt ("unlockedLevels") <= totalLevels) {
						unlockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
				} else {
						unlockedLevels = totalLevels;
				}

				Debug.Log(unlockedLevels);

				for (int i=0; i < levels.Length; i++) {
						if (i <= unlockedLevels) {
								levels [i].GetComponent<Image> ().sprite = newImage;
								levels [i].GetComponent<Button> ().enabled = true;
						}
				}
		}
	 
		// Update is called once per frame 
		void Update () {
		}

		public void OpenLevel (int level)
		{ 		
				loading.SetActive(true);
				Application.LoadLevel (level);
		}

		public void ButtonBack ()
		{
				loading.SetActive(true);
				Application.LoadLevel (Application.loadedLevel - 1);
		}

		public void RightButton (){
				Levelpage2.SetActive (true);
				Levelpage1.SetActive (false);
		}

		public void LeftButton (){
				Levelpage1.SetActive (true);
				Levelpage2.SetActive (false);
		}

}
