/*
 * Moves this object down by Gravity each second unless ground triggers mark it as standing. It
 * lifts the object by Jump on every frame the up key is held.
 */
using UnityEngine;

public class CustomGravity : MonoBehaviour {
	public bool OnG;
	public Vector3 Gravity;
	public Vector3 Jump;
	public Transform P0;
	void Start () {

		P0= transform;
	}
	void Update () {
		if (OnG==false) {
			// Subtracted, so a positive y in Gravity moves the object downward.
			P0.position-=Gravity*Time.deltaTime;
			Debug.Log(1);
		} else {
			P0.position = P0.position;
			Debug.Log(2);
		}

		if (Input.GetKey ("up")) {
			P0.position+=Jump;
		}
	}
	 void OnTriggerEnter2D(Collider2D other){
		// OnG is a single flag, so leaving any trigger tagged Ground or MovingGround clears it.
		if (other.gameObject.CompareTag ("MovingGround")||other.gameObject.CompareTag("Ground")) {
			OnG=true;
		}
	}
	void OnTriggerExit2D(Collider2D other){	
		if (other.gameObject.CompareTag ("MovingGround")||other.gameObject.CompareTag("Ground")) {
			OnG=false;
		}
	}
}
