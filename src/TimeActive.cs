/*
 * Plays one story step on start. It fades the black Fade overlay out over about 100 frames, waits
 * Time seconds, then either leaves the story or fades back to black and hands over from S1 to S2.
 * Leaving goes through LoadingScene: to the tutorial map when DataManager.Day is 1 or less, and to
 * the title otherwise.
 */
using UnityEngine;
using System.Collections;

public class TimeActive : MonoBehaviour {
	public bool isScene;
	public GameObject S1;
	public GameObject S2;
	public float Time;
	public UISprite Fade;
	public string LevelName;
	void Start () {
		StartCoroutine(StoyTelling(Time));
	}
	public IEnumerator StoyTelling(float DT){
		float i = 1;
		Color T = Color.black;
		T.a = i;
		Fade.color = T;
		
		while (i > 0){
			i -= 0.01f;
			T.a = i;
			Fade.color = T;
			yield return null;
		}
		yield return new WaitForSeconds(DT);
		if (isScene){
			if (GameObject.Find("IORoot").GetComponent<DataManager>().Day <= 1){
				GameObject.Find("IORoot").GetComponent<DataManager>().NextScene = "Map_tutorial";
				GameObject.Find("IORoot").GetComponent<DataManager>().Pos = 0;
				GameObject.Find("Fade").GetComponent<SceneFadeInOut>().FadeOut("LoadingScene");
			}
			else{
				GameObject.Find("IORoot").GetComponent<DataManager>().NextScene = "Title";
				GameObject.Find("IORoot").GetComponent<DataManager>().Pos = 0;
				GameObject.Find("Fade").GetComponent<SceneFadeInOut>().FadeOut("LoadingScene");
			}
		}
		else{
			// Reuses i from the fade-out, so alpha climbs from about 0 back to 1 before the swap.
			while (i < 1){
				i += 0.01f;
				T.a = i;
				Fade.color = T;
				yield return null;
			}
			S2.SetActive(true);
			S1.SetActive(false);
		}
	}
}
