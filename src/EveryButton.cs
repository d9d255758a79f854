/*
 * A click runs every Everyplay action whose flag is set, in the order show, record at 60 FPS,
 * stop, replay; the share flag does nothing.
 */
using UnityEngine;

public class EveryButton : MonoBehaviour {
	public bool isShow;
	public bool isRec;
	public bool isStop;
	public bool isPlay;
	public bool isShare;

	void OnClick(){

		if(isShow){
			Everyplay.Show();
		}
		if(isRec){
			Everyplay.SetTargetFPS(60);
			Everyplay.StartRecording();
		}
		if(isStop){
			Everyplay.StopRecording();			
		}
		if(isPlay){
			Everyplay.PlayLastRecording();
		}
		if(isShare){
		}
	}
}
