/*
 * Lets the player pass through a platform from below: collisions with PlayerCol are ignored while
 * the player is lower than the platform's starting height.
 */
using UnityEngine;

public class ThroughBlock : MonoBehaviour {
	GameObject P0;
	float MyY;
	// Use this for initialization
	void Start () {
		P0 = GameObject.Find("PlayerCol");
		MyY = transform.position.y;
	}
	void FixedUpdate(){
		Physics2D.IgnoreCollision(GetComponent<Collider2D>(), P0.GetComponent<Collider2D>(),(MyY>P0.transform.position.y));
	}
}
