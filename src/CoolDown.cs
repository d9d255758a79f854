/*
 * Runs an item cooldown. CoolStart blocks the ItemBtn, then a coroutine drains the slider from 1
 * to 0 over T seconds and then allows use again.
 */
using UnityEngine;
using System.Collections;

public class CoolDown : MonoBehaviour {
	float Cool;
	BoxCollider2D col;
	WaitForSeconds GG;
	public float TImer;
	public float TIme0;
	public UISlider Slid;
	public ItemBtn IB;
	void Start () {
		col =transform.FindChild("Foreground").GetComponent<BoxCollider2D>();
		Slid.value = 0;
		col.enabled=false;
	}
	public void CoolStart(float T){
		IB.CanUse = false;
		IB.Refresh();
		StartCoroutine(Timer(T));
	}
	IEnumerator Timer (float T) {
		IB.Whenblank ();
		TImer = T;
		TIme0 = T;
		col.enabled=true;
		Slid.value = 1;
		while(TImer>0){
		TImer-=Time.deltaTime;
		// Remaining fraction. For example, with T=4, after 1 s it is 3/4=0.75.
		float Per = TImer/TIme0;
		Slid.value = Per;
		yield  return null;
		}
		col.enabled=false;
		IB.CanUse=true;
	}
}
