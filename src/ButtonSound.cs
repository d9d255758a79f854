/*
 * Plays the click clip fully 2D, whatever the listener's position.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {

	public AudioClip button;

	void OnEnable(){
	}

	public void OnClick(){
		GetComponent<AudioSource>().spatialBlend = 0;
		GetComponent<AudioSource>().PlayOneShot(button);
	}

}
