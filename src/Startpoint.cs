/*
 * Moves this object to the bottom edge of the Weapon's BoxCollider2D in local space. Its y is
 * offset.y minus half the height, so offset 1 and size 4 give y = -1.
 */
using UnityEngine;

public class Startpoint : MonoBehaviour {
	public GameObject Weapon;
	// Use this for initialization
	void OnEnable () {
		Position();
	}
	
	public void Position () {
		// Without a BoxCollider2D on the Weapon, the position is left unchanged.
		if (Weapon.GetComponent<BoxCollider2D>() != null){
			transform.localPosition = new Vector3(0,(Weapon.GetComponent<BoxCollider2D>().offset.y-(Weapon.GetComponent<BoxCollider2D>().size.y/2)),0);
		}
	}
}
