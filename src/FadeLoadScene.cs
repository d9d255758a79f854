/*
 * On the first click it sets timeScale back to 1, stores levelName and NextPos in DataManager, and
 * fades out to "LoadingScene"; check ignores any later clicks.
 */
using UnityEngine;

public class FadeLoadScene : MonoBehaviour {
	public string levelName;
	public int NextPos;
	bool check;
	
	public void Start(){
		check = false;
	}
	
	public void OnClick(){
		if(check==false){

			if(GameObject.Find("Pausebutton")){
			}
			Time.timeScale = 1f;
			GameObject.Find("IORoot").GetComponent<DataManager>().NextScene = levelName;
			GameObject.Find("IORoot").GetComponent<DataManager>().Pos = NextPos;
			GameObject.Find("Fade").GetComponent<SceneFadeInOut>().FadeOut("LoadingScene");
			check = true;
		}
	}
}
