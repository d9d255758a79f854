/*
 * Moves this object onto the position of the object named Player every physics step.
 */
using UnityEngine;

public class followPlayer : MonoBehaviour {

	public GameObject P0;

	// Use this for initialization
	void Start () {
		P0 = GameObject.Find("Player");
	}
	
	void FixedUpdate () {
		transform.position = P0.transform.position;
	}
}
