/*
 * Holds the PAUSE flag that other scripts read and set. A click opens PAUSEMENU, plays the button
 * sound and sets PAUSE. When the application pause state changes, PAUSE follows it, and the menu
 * opens only while DM.CurrentHP is above zero.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public bool PAUSE;
	public AudioClip button;
	AudioSource A0;
	GameObject PM;

	DataManager DM;

	void Start () 
	{
		PM = GameObject.Find("UI Root").transform.FindChild("PAUSEMENU").gameObject;
		A0 = GetComponent<AudioSource>();

		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
	}

	public void OnClick ()
	{
		if(PM!=null)
		{
			PM.SetActive(true);
		}
		A0.PlayOneShot(button);
		PAUSE = true;
	}

    void OnApplicationPause(bool pauseStatus)
    {
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();

        PAUSE = pauseStatus;
		if(PAUSE &&  DM.CurrentHP > 0)
		{
			PM.SetActive(true);
		}
    }  
	
}
