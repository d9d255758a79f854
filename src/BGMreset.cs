/*
 * On click, applies the saved BGM setting to the mixer's exposed BgmVol: 0 dB when on, -80 dB
 * (effectively silent) when off.
 */
using UnityEngine;

public class BGMreset : MonoBehaviour 
{

	private DataManager DM; 
	public UnityEngine.Audio.AudioMixer Mixer ;
	// Use this for initialization
	void Start () 
	{
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();

	}
	
	void OnClick ()
	{
		if(DM.bgmBool)
		{
			Mixer.SetFloat("BgmVol",0.0f);
		}
		else
		{
			Mixer.SetFloat("BgmVol",-80.0f);
		}
	}
}
