/*
 * Keeps a music or effects toggle, its DataManager flag and the mixer volume in step. Refresh
 * copies the flag to the toggle and sets BgmVol or FxVol, and OnClick flips the flag and then
 * refreshes.
 */
using UnityEngine;

public class ToggleSound : MonoBehaviour {
	DataManager DM;
	public bool isBGM;
	public UnityEngine.Audio.AudioMixer Mixer;
	void OnEnable(){
		Refresh();
	}
	// Use this for initialization
	void Start () {
		Refresh();

	}
	void Refresh(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		if(DM != null){
			if(isBGM){
				gameObject.GetComponent<UIToggle>().value = DM.bgmBool;
				if (DM.bgmBool){
					// 0 dB is full level; -80 dB, the mixer's floor, silences the group.
					Mixer.SetFloat("BgmVol",0);
				}
				else{
					Mixer.SetFloat("BgmVol",-80);
				}
			}
			else{
				gameObject.GetComponent<UIToggle>().value = DM.fxBool;
				if (DM.fxBool){
					Mixer.SetFloat("FxVol",0);
				}
				else{
					Mixer.SetFloat("FxVol",-80);
				}
			}
		}
	}
	/// <summary>
	/// Uses the DM cached by the last Refresh.
	/// </summary>
	void OnClick(){
		if (isBGM){
			DM.bgmBool = !DM.bgmBool;
		}
		else{
			DM.fxBool = !DM.fxBool;
		}
		Refresh ();
	}
}
