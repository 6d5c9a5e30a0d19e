using UnityEngine;

public class SoundManagerGame : MonoBehaviour {
	public static SoundManagerGame instance;
	public bool isPersistant;
	// Use this for initialization
	void Awake () {
		if (isPersistant)
		{
			if (!instance)
			{
				instance = this;
			}
			else
			{
				DestroyObject(gameObject);
			}
			
			// This runs for duplicates too, and calling it on an object already being destroyed is
			// harmless; the surviving instance carries the music across scenes.
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			instance = this;
		}
	}
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update () {
		// Scenes with build index below 3 count as menus.
		if (Application.loadedLevel < 3)
		{
			GetComponent<AudioSource>().volume = 0.5f;
			// put listener on the camera in the mainscreen
			if (GameObject.FindWithTag ("MainCamera")) {
				transform.position = GameObject.FindWithTag ("MainCamera").transform.position;
			}
		}
		else
		{
			GetComponent<AudioSource>().volume = 0.1f;
		}
	}
}
