/*
 * Binds a slider to the global AudioListener volume: the slider starts at the current volume and
 * writes each change back.
 */
using UnityEngine;

public class VolumeSlider : MonoBehaviour {
	UISlider slider;
	void Awake(){
		slider = gameObject.GetComponent<UISlider>();
		slider.value = AudioListener.volume;
	}
	void OnEnable(){
		EventDelegate.Add(slider.onChange, Change);
	}
	public void Change(){
		AudioListener.volume = UIProgressBar.current.value;
	}
}
