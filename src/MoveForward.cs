using UnityEngine;

public class MoveForward : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves along local +Z at 20 units per second; PlaneCrash disables this on impact.
		gameObject.transform.Translate(0, 0, 20 * Time.deltaTime);
	}
}
