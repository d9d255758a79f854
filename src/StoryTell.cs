/*
 * Caps the frame rate at 60 and offers Fadein, a coroutine that clears Ready and fades the black
 * Fade sprite from opaque to transparent.
 */
using UnityEngine;
using System.Collections;

public class StoryTell : MonoBehaviour {
	public GameObject S1;
	public GameObject S2;
	public GameObject S3;
	public GameObject S4;
	public GameObject S5;
	public UISprite Fade;
	public bool Ready;
	public float Time;
	public string LevelName;
	void Awake(){
		Application.targetFrameRate = 60;
	}
	void Start () {
	}
	public IEnumerator Fadein(){
		Ready = false;
		float i = 1;
		Color T = Color.black;
		T.a = i;
		Fade.color = T;
		// Alpha drops by 0.01 each frame, so the fade takes about 100 frames whatever the frame
		// time.
		while (i > 0){
			i -= 0.01f;
			T.a = i;
			Fade.color = T;
			yield return null;
		}
	}
}
