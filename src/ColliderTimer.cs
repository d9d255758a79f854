/*
 * On every enable, turns BoxCol off for delay seconds and then on again, and if OffTime is nonzero
 * turns it off again OffTime seconds after the enable.
 */
using UnityEngine;
using System.Collections;

public class ColliderTimer : MonoBehaviour {

	public Collider2D BoxCol;
	public float delay;
	public float OffTime;
	void OnEnable() {
		StartCoroutine(Timer());
		StartCoroutine (Timer2());
	}
	

	IEnumerator Timer(){
		BoxCol.enabled = false;
		yield return new WaitForSeconds (delay);
		BoxCol.enabled = true;
	}

	IEnumerator Timer2(){
		// Both timers start together, so an OffTime shorter than delay turns the collider off
		// first and Timer then leaves it on.
		if (OffTime != 0f) {
			yield return new WaitForSeconds (OffTime);
			BoxCol.enabled = false;
		}
	}

}
