/*
 * On enable, moves to the Player's x while keeping its own y and z.
 */
using UnityEngine;

public class OnEnableTracking : MonoBehaviour {

	void OnEnable () 
	{
		transform.position = new Vector3(GameObject.Find("Player").transform.position.x,transform.position.y,transform.position.z);
	}
}
