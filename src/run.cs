/*
 * Moves this object forward along its local z axis at 2 units per second.
 */
using UnityEngine;

public class run : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		gameObject.transform.Translate(0f, 0f, 2f * Time.deltaTime);
	}
}
