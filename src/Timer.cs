/*
 * Deactivates its object Time seconds after each enable; a Time of zero leaves it active.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {

	public float Time;
	void OnEnable(){
		if (Time != 0){
			StartCoroutine(TImerCo(Time));
		}
	}
	IEnumerator TImerCo(float T){
		yield return new WaitForSeconds(T);
		gameObject.SetActive(false);
	}
}
