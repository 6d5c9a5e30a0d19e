/*
 * Each frame, while an object tagged Player exists, copies its position and rotation onto this
 * object.
 */
using UnityEngine;

public class followplayer : MonoBehaviour {
	public Transform target;

	void Start () {

	}

	void Update () {
		if( GameObject.FindGameObjectWithTag("Player")){
		target = GameObject.FindGameObjectWithTag("Player").transform;
		transform.rotation = target.transform.rotation;
		transform.position = target.transform.position; 
		}
	}
}
