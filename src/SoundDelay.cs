/*
 * Plays Clip once on this object's AudioSource DelayTime seconds after Start, using a coroutine so
 * the wait does not block the frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundDelay : MonoBehaviour {
	public AudioClip Clip;
	public float DelayTime;
	// Use this for initialization
	void Start () {
		StartCoroutine(Playsound(DelayTime));
	}
		
	public IEnumerator Playsound(float DT){
		yield return new WaitForSeconds(DT);
		GetComponent<AudioSource>().PlayOneShot(Clip);
	}
}
