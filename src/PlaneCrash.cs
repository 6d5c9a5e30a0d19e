/*
 * Flies the object along its negative local z each frame until stopped, looping clip2 from Start.
 * A first "Car" collision pushes that car sideways, disables its MoveForward, plays clip once and
 * activates blast and fire, then stops movement after one second and makes both rigidbodies
 * kinematic after two. A "Car2" collision stops movement at once, pushes this object, destroys the
 * car and schedules the kinematic switch.
 */
using UnityEngine;

public class PlaneCrash : MonoBehaviour 
{
	public float speed;
	public float thrust;
	private bool hasHitCar = false;
	private bool isStopped = false;
	
	private AudioSource source;
	public AudioClip clip; // blast
	public AudioClip clip2; // propeller
	
	public GameObject blast;
	public GameObject[] fire;

	// Use this for initialization
	void Start () 
	{
		// An AudioSource must be on this same object, or every later use of source fails.
		source = gameObject.GetComponent<AudioSource>();
		source.clip = clip2;
		source.Play();
		source.loop = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isStopped)
		{
			gameObject.transform.Translate(0, 0, -speed * Time.deltaTime);
		}
	}
	
	void OnCollisionEnter(Collision other) 
	{
		// hasHitCar makes only the first car hit knock a car aside and start the timers.
		if(other.gameObject.tag == "Car" && hasHitCar == false)
		{
			hasHitCar = true;
			other.gameObject.GetComponent<Rigidbody>().AddForce(transform.right * thrust);
			other.gameObject.GetComponent<MoveForward>().enabled = false;
			source.loop = false;
			source.clip = clip;
			source.Play();
			blast.SetActive(true);
			foreach(GameObject part in fire)
			{
				part.SetActive(true);
			}
			Invoke("Ok", 1);
			Invoke ("Ok2", 2);
		}
		
		if(other.gameObject.tag == "Car2")
		{
			isStopped = true;
			gameObject.GetComponent<Rigidbody>().AddForce(transform.right * thrust);
			gameObject.GetComponentInChildren<Rigidbody>().AddForce(transform.up * thrust);
			source.loop = false;
			source.clip = clip;
			source.Play();
			blast.SetActive(true);
			Destroy(other.gameObject);
			foreach(GameObject part in fire)
			{
				part.SetActive(true);
				// This schedules Ok2 once per fire element, each after 15 seconds, so an empty
				// fire array never schedules it.
				Invoke ("Ok2", 15); 
			}
		}
	}
	
	void Ok()
	{
		isStopped = true;
	}
	
	void Ok2()
	{
		gameObject.GetComponentInChildren<Rigidbody>().isKinematic = true;
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
}
