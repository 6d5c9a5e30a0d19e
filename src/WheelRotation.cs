/*
 * Spins the four wheels about their local x axis each frame by the parent body's speed times
 * speed, in degrees per frame rather than per second.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour {
	public Transform RR, RL,FR,FL;
	float speed = 1;
	void Update () {
		RR.Rotate(Vector3.right * GetComponentInParent<Rigidbody>().velocity.magnitude*speed);
		RL.Rotate(Vector3.right * GetComponentInParent<Rigidbody>().velocity.magnitude*speed);
		FR.Rotate(Vector3.right * GetComponentInParent<Rigidbody>().velocity.magnitude*speed);
		FL.Rotate(Vector3.right * GetComponentInParent<Rigidbody>().velocity.magnitude*speed);
	}
}
