/*
 * Holds the Pausebutton's PAUSE flag true while this menu object is enabled.
 */
using UnityEngine;

public class MerchantMenu : MonoBehaviour {

   public GameObject  Pausebtn;
	void OnEnable () 
	{
		Pausebtn.GetComponent<Pause>().PAUSE = true;
	}

	void OnDisable () 
	{
		Pausebtn.GetComponent<Pause>().PAUSE=false;
	}

}
