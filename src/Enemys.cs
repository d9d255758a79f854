/*
 * Contact hitbox that hurts the player. When it touches a Player-tagged collider and the player's
 * Animator is not in "Roll", it deals Damage0, copied in by EnemyBody, scaled by DM.DR and a 0.90
 * to 0.99 roll, with a minimum of 1, through Ch_Joystick.Attacked. HitCheck then counts localTime
 * down from 2.0 by 0.1 per frame, blocking new hits for about 20 frames.
 */
using UnityEngine;
using System.Collections;

public class Enemys : MonoBehaviour {
	public int UpPow;
	public int BackPow = 300;
	public GameObject P0;
	public GameObject Root;
	bool hitbool;
	float localTime=0f;
	public int Damage0;
	public int Damage;
	DataManager DM;

	// Use this for initialization
	void Start () {
		P0 = GameObject.Find("Player");
		hitbool = false;
		DM =  GameObject.Find("IORoot").GetComponent<DataManager>();
	}
	void OnEnable(){
		localTime = 0f;
		hitbool = false;
	}
	IEnumerator HitCheck(){

		while(localTime >0f){
			localTime -= 0.1f;
			yield return null;
		}
		hitbool = false;
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Player")){
			if(!P0.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Roll")){
				if(!hitbool && DM.CurrentHP>0){
					// With no Root assigned, this object's transform sets the knockback direction.
					if(Root	==null){Root = this.gameObject;}
					int Damage1 = Mathf.FloorToInt(Damage0* DM.DR * (Random.Range(90,100)*0.01f));
				if(Damage1>=1){Damage = Damage1;}
					else{Damage = 1;}
					hitbool = true;
					localTime = 2.0f;
					P0.GetComponent<Ch_Joystick>().Attacked(false,0f,Damage,Root.transform,UpPow,BackPow);
					StartCoroutine(HitCheck());
				}
			}
		}
	}
}
