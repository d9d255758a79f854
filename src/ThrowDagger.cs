/*
 * Launches a pooled dagger from Throw in the player's facing direction with a fixed force and
 * deactivates it after half a second.
 */
using UnityEngine;
using System.Collections;

public class ThrowDagger : MonoBehaviour {
	float lifeTime;
	public Transform Throw;
	void OnEnable () {
		transform.position = Throw.position;
		lifeTime = 0.5f;
		// A pooled dagger may keep velocity from its last throw, so it starts from rest.
		gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		// A positive z scale on Global_CTRL sends the dagger left; otherwise it flies right and is
		// mirrored.
		if (GameObject.Find("Player").transform.FindChild("Global_CTRL").localScale.z > 0){
			gameObject.GetComponent<Rigidbody2D>().AddForce(Vector3.left*2000);
			transform.localEulerAngles = new Vector3(0,0,0);
			transform.localScale = new Vector3(1,1,1);
			
		}
		else{
			gameObject.GetComponent<Rigidbody2D>().AddForce(Vector3.left*-2000);
			transform.localEulerAngles = new Vector3(0,-180,0);
			transform.localScale = new Vector3(1,1,-1);
		}
		StartCoroutine(LifeTimer(lifeTime));

	}
	/// <summary>
	/// Counts down by frame time, so the dagger stays active for about 0.5 s of scaled time.
	/// </summary>
	System.Collections.IEnumerator LifeTimer(float LifeTime0){
		while (LifeTime0 > 0){
			LifeTime0 -= Time.deltaTime;
			yield return null;
		}
		gameObject.SetActive(false);
	}
}
