/*
 * Each fixed step, deactivates Object0 while the Pausebutton's PAUSE is set, and reactivates it
 * otherwise.
 */
using UnityEngine;

public class PauseEnable : MonoBehaviour {
	Pause Pauseobject;
	public GameObject Object0;
	void Start () {
		Pauseobject = GameObject.Find("Pausebutton").GetComponent<Pause>();
	}

	void FixedUpdate()
	{
		if(Pauseobject.PAUSE==true)
		{
			Object0.SetActive(false);
		}
		else
		{
			Object0.SetActive(true);
		}
	}
}
