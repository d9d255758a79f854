/*
 * Applies the music or sound-effect switch stored in DataManager to an AudioMixer once at Start,
 * and also resets timeScale to 1. isBGM picks which exposed parameter this instance controls,
 * BgmVol or FxVol.
 */
using UnityEngine;
using UnityEngine.Audio;

public class RefreshVol : MonoBehaviour
{

    DataManager DM;
    public bool isBGM;
    
	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
        Refresh();
	}
    void Refresh()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
      
        if (DM != null)
        {
            if (isBGM)
            {
                if (DM.bgmBool)
                {
                  // 0 dB is full volume, and -80 dB, the mixer's lowest setting, serves as muted.
                  Mixer.SetFloat("BgmVol", 0f);
                }
                else
                {
                    Mixer.SetFloat("BgmVol", -80f);
                }
            }
            else
            {

                if (DM.fxBool)
                {
                    Mixer.SetFloat("FxVol", 0f);
                }
                else
                {
                    Mixer.SetFloat("FxVol", -80f);
                }

            }
        }
    }

    public AudioMixer Mixer;

}
