/*
 * Trigger that sends the player to SceneName at spawn point NextPos with a fade, either directly
 * or through LoadingScene.
 */
using UnityEngine;

public class Warp : MonoBehaviour {
	public bool Straight;
	public int NextPos;
	public string SceneName;
	string NextScene0;
	public int MapOpenN;
	DataManager DM;
	SceneFadeInOut FD;
	// Use this for initialization
	void Start () {
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		FD = GameObject.Find("Fade").GetComponent<SceneFadeInOut>();
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("Player")){
			GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE = true;
			// Restores normal time scale before the fade starts.
			Time.timeScale = 1;
			DM.NextScene = SceneName;
			DM.Pos = NextPos;
			// Only raises MapOpen, never lowers it: MapOpen 3 with MapOpenN 2 stays 3.
			if (DM.MapOpen < MapOpenN){
				DM.MapOpen = MapOpenN;
			}
			if (Straight){
				FD.FadeOut(SceneName);
			}
			else{
				FD.FadeOut("LoadingScene");
			}
		}
	}
	
}
