/*
 * A pooled projectile that, on each enable, is pushed sideways and upward by physics forces, lives
 * for LifeTme seconds and turns to face its velocity every physics step. With Follow set, both
 * forces are scaled from the horizontal and vertical distance to the Player. It deals randomised
 * damage through Ch_Joystick.Attacked and then deactivates when it touches the Player, provided
 * DataManager's HP is above zero and the Player is not in the Roll animation. Touching Ground also
 * deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShootObject : MonoBehaviour {
	public float LifeTme;
	public float ShotPow;
	public float UpPow;
	public int Damage;
	public int Damage2;
	public bool isLeft;
	
	public bool Follow;
	public GameObject P0;
	float Dis;
	float Ydis0;
	public int Xv;
	public int Yv;
	private DataManager DM;
	
	void XDis(Transform A, Transform B){
		// Only x is compared, so Dis is the unsigned horizontal gap.
		Dis = Vector2.Distance(new Vector2(A.position.x, 0f), new Vector2(B.position.x, 0f));
	}

	void YDis(Transform A, Transform B){
		Ydis0 = Vector2.Distance(new Vector2(0f, A.position.y), new Vector2(0f, B.position.y));
	}
	
	void OnEnable(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		P0 = GameObject.Find("Player");
		if (Follow){
			YDis(P0.transform, transform);
			XDis(P0.transform, transform);			
			// A player 5 units away with Xv 100 gives ShotPow 500. A player 2 units above or below
			// with Yv 50 gives UpPow 700, since Ydis0 ignores the sign.
			ShotPow = Dis * Xv;
			
			UpPow = 800-Ydis0 * Yv;

		}
		// Pooled objects keep velocity from before, so it is cleared before the pushes.
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		// The side depends on the quaternion's y component, not on an Euler angle. With isLeft
		// false, an unrotated shot goes right and a turned one goes left; isLeft reverses this. A
		// z scale of 1 or -1 records the side.
		if (!isLeft){
			if (transform.rotation.y == 0f){
		    	GetComponent<Rigidbody2D>().AddForce(Vector3.right * ShotPow);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
			}else{
		    	GetComponent<Rigidbody2D>().AddForce(Vector3.left * ShotPow);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, -1);
			}
	    }else {
			if (transform.rotation.y != 0){
		    	GetComponent<Rigidbody2D>().AddForce(Vector3.right * ShotPow);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
			}else{
		    	GetComponent<Rigidbody2D>().AddForce(Vector3.left * ShotPow);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, -1);
			}
	    }
	    GetComponent<Rigidbody2D>().AddForce(Vector3.up * UpPow);
	    // Each enable starts a fresh timer that deactivates the object when it runs out.
	    StartCoroutine(LifeTimer(LifeTme));
	}
	
	// Count Down until the bullet set unactive
	IEnumerator LifeTimer(float LifeTime0){
        // Counts down by Time.deltaTime once per frame. Unity stops the coroutine if the object is
        // deactivated earlier by a hit.
        while (LifeTime0 > 0)
        {
            LifeTime0 -= Time.deltaTime;
            yield return null;
        }
		gameObject.SetActive(false);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Player") && DM.CurrentHP > 0){
			if (!P0.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Roll")){
		    	// Damage is scaled by DM.DR and a random factor from 0.90 to 0.99 (the int
		    	// Random.Range excludes 100), floored, and never set below 1. Damage 10, DR 0.5
		    	// and a roll of 95 give floor(4.75) = 4.
		    	int a = Mathf.FloorToInt(Damage * DM.DR * (Random.Range(90, 100) * 0.01f));
		    	if (a >= 1){
		    		Damage2 = a;
		    	}else {
		    		Damage2 = 1;
		    	}
		    	P0.GetComponent<Ch_Joystick>().Attacked(false, 0, Damage2, transform, 0, 300);
				gameObject.SetActive(false);
			}
		}
		if (other.gameObject.CompareTag("Ground")){
			gameObject.SetActive(false);
		}
	}
	
	
	public void FixedUpdate(){

		Vector3 dir = GetComponent<Rigidbody2D>().velocity;
		
		float angle0 = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		// A y of -180 flips the sprite, and z is the negated velocity angle, so a shot moving
		// up-right at 45 degrees gets z = -45.
		transform.rotation = (Quaternion.Euler(new Vector3(0,-180,-angle0)));
	}
}
