/*
 * Loads the scene named by the DataManager's NextScene, or the inspector value when IORoot is
 * absent, in the background. It shows a percentage that climbs at most one step per frame, then
 * fades and activates the scene.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
	public UILabel Label;
	public string NextScene;

	AsyncOperation async;

	public UIProgressBar Bar;
	private int Num;
	private int PNum;

	private SceneFadeInOut Fade;

	// Use this for initialization
	void Start () {
		Fade = GameObject.Find("Fade").GetComponent<SceneFadeInOut> ();
		Num = 0;
		PNum = 0;
		if (GameObject.Find ("IORoot") != null) {
			NextScene = GameObject.Find ("IORoot").GetComponent<DataManager> ().NextScene;
		}
		StartCoroutine(loadingC());
	}

	public IEnumerator loadingC(){
		if (NextScene == string.Empty) {
			NextScene = "Title";
		}
		async = Application.LoadLevelAsync (NextScene);
		// With activation held back, Unity stops progress at 0.9. The first loop therefore ends
		// there, and the second one animates from about 90 to 100.
		async.allowSceneActivation = false;
		while (async.progress< 0.9f) {
			PNum = Mathf.FloorToInt(async.progress * 100);
			if (Num < PNum) {
				Num++;
			}else{
				Num = PNum;
			}
			Bar.value = Num * 0.01f;
			Label.text = Num + " %";
			yield return null;
		}
		PNum = 100;
		while(Num < PNum){
			Num++;
			Bar.value = Num * 0.01f;
			Label.text = Num + " %";
			yield return null;
		}
		Num = PNum;
		Bar.value = Num * 0.01f;
		Label.text = Num + " %";
		Fade.FadeL ();
		System.GC.Collect ();
		async.allowSceneActivation = true;
	}
}
