/*
 * Does the same walk as moving, but waits for Parking.chk1 and destroys the character within 4.5
 * units of the Player-tagged object.
 */
using UnityEngine;

public class moving1 : MonoBehaviour {

	Transform target;
	CharacterController cc;
	public float gravity = 40;
	
	Vector3 offset;
	void Start () {
		cc = gameObject.GetComponent<CharacterController>();
	}
	
	void Update () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		target = player ? player.transform : null;
		if (target != null)
			offset = target.transform.position - transform.position; // offset set
		if( target != null && target.GetComponent<Parking>().chk1 == true){
			// Lerp at 0.01 per frame turns only a hundredth of the remaining angle each frame, so
			// the facing catches up slowly. Movement is 1.5 units per second plus a downward term
			// of gravity times frame time.
			offset = offset.normalized * 1.5f;  
			gameObject.GetComponent<Animator>().SetBool("walk",true);
			transform.rotation = Quaternion.Lerp(transform.rotation, 
			                                     Quaternion.LookRotation(
				new Vector3(offset.x,0,offset.z)), .01f);
			
			offset.y -= gravity * Time.deltaTime;  // this moves our player controller down simulating gravity
			cc.Move(offset * Time.deltaTime);  // applies our internal calulculations and moves player controller accordingly
			if(Vector3.Distance(target.transform.position,gameObject.transform.position) < 4.5){
				Destroy(gameObject);
			}
		}
		
	}
}
