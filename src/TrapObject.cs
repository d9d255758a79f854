/*
 * Hurts the player on contact, then ignores further contact until a short cooldown ends. The hit
 * drops the player's DefOn guard and passes Damage0, Up and Back to Attacked.
 */
using UnityEngine;
using System.Collections;

public class TrapObject : MonoBehaviour {
	
	public GameObject P0;
	bool hitbool;
	float localTime;
	public int Damage0;
	public int Up;
	public int Back;
	DataManager DM;
	Ch_Joystick C0;
	void Start () {
		P0 = GameObject.Find("Player");
		hitbool = false;
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		C0 = P0.GetComponent<Ch_Joystick>();
	}
	/// <summary>
	/// Resets the cooldown when the object is reused.
	/// </summary>
	void OnEnable(){
		hitbool = false;
		localTime = 0;
	}
	IEnumerator HitCheck(){
		// A localTime of 5 minus 0.1 per frame gives about 50 frames of cooldown.
		while(localTime > 0){
			localTime -= 0.1f;
			yield return null;
		}
		hitbool = false;
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("Player") && !hitbool && DM.CurrentHP > 0){
			hitbool = true;
			localTime = 5f;
			C0.DefOn = false;
			C0.Attacked (true,0, Damage0, transform, Up, Back);
			StartCoroutine(HitCheck());
		}
	}
}
