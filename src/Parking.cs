using UnityEngine;

public class Parking : MonoBehaviour {
	// The patients of moving and moving1 walk to the vehicle once these are set.
	public bool chk, chk1;

	/// <summary>
	/// chk turns true in the parking area that UIScript shows, chk1 in the second one.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.tag == "parking")
			chk = true;
		if (other.tag == "parking1")
			chk1 = true;
	}
}
