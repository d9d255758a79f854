/*
 * Places the object at a random x between X1 and X2 on enable, hides the crash effect, and
 * activates Stone0 after StoneDelay seconds.
 */
using UnityEngine;
using System.Collections;

public class Stone : MonoBehaviour {
	public float StoneDelay;
	public GameObject Stone0;
	public GameObject CrashEffect;
	public float X1;
	public float X2;
	void OnEnable(){
		transform.position = new Vector3(Random.Range(X1,X2),transform.position.y,0);
		CrashEffect.SetActive(false);
		StartCoroutine(TimeC(StoneDelay));
	}
	IEnumerator TimeC(float T){
		yield return new WaitForSeconds(T);
		Stone0.SetActive(true);
	}
}
