/*
 * Disables this object's BoxCollider while the Pausebutton's Pause component reports paused, and
 * re-enables it otherwise.
 */
using UnityEngine;

public class WhenPauseOff : MonoBehaviour 
{

	void FixedUpdate () 
	{	
		if ( GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE )
		{
			GetComponent<BoxCollider>().enabled=false;
		}
		else
		{
			GetComponent<BoxCollider>().enabled=true;
		}
		

	}
}
