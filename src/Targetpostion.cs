/*
 * Each frame, snaps this object's position, but not its rotation, to target.
 */
using UnityEngine;

public class Targetpostion : MonoBehaviour {
	
	public Transform target;
	void Start () {
		
	}
	
	void Update () {
		gameObject.transform.position = target.transform.position;
	}
}
