/*
 * Trigger zone that registers itself with the player's Ch_Joystick while the player is inside, so
 * the player's action can call OnMenu.
 */
using UnityEngine;

public class ActiveOnmenu : MonoBehaviour {

	public GameObject TargetObject;
	Ch_Joystick P0Componnet;
	void Start () 
	{
		P0Componnet = GameObject.Find("Player").GetComponent<Ch_Joystick>();
	}
	void OnTriggerEnter2D (Collider2D other) 
	{
	if (other.gameObject.CompareTag ("Player")) 
	{
			P0Componnet.OnAciton = this.GetComponent<ActiveOnmenu>();
	}
	}
	void OnTriggerExit2D (Collider2D other) 
	{
		if (other.gameObject.CompareTag ("Player")) 
		{
			// Clears the slot only if it still points here, so leaving an overlapping zone keeps
			// the newer registration.
			if(P0Componnet.OnAciton == this.GetComponent<ActiveOnmenu>())
			{
				P0Componnet.OnAciton = null;
			}
		}
	}
	public void OnMenu()
	{
		TargetObject.SetActive (false);
		TargetObject.SetActive (true);
	}

}
