/*
 * On Start it drops the mixer's BgmVol to -80. It then raises the sprite's alpha from 0 by 0.01
 * per frame, about 100 frames, and finally freezes the game with timeScale 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;

public class FadeEffect : MonoBehaviour {

	private UISprite Fade;
	public AudioMixer Mixer;
	
	void Start () {
		Fade = GetComponent<UISprite>();
		Mixer.SetFloat("BgmVol", -80);
		StartCoroutine(FadeCo());
	}
	
	
	public IEnumerator FadeCo() {
		float i = 0.0f;
		Color T = Color.white;
		T.a = i;
		Fade.color = T;
		while (i <1f ) {
			i += 0.01f;
			T.a = i;
			Fade.color = T;
			yield return null;
		}

		Time.timeScale = 0;
		
	}
	
}
