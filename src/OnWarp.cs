/*
 * At start, stores SceneName and NextPos on DM and raises DM.MapOpen to MapOpenN if it is lower.
 * It then sets PAUSE, resets Time.timeScale to 1 and fades out to LoadingScene.
 */
using UnityEngine;

public class OnWarp : MonoBehaviour {

	public int NextPos;
	public string SceneName;
	string NextScene0;
    public int MapOpenN;

    DataManager DM;
    SceneFadeInOut FD;

	void Start () 
	{
        
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        FD = GameObject.Find("Fade").GetComponent<SceneFadeInOut>();


        GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE = true;
        Time.timeScale = 1;

        DM.NextScene = SceneName;
        DM.Pos = NextPos;

        if (DM.MapOpen < MapOpenN)
        {           
            DM.MapOpen = MapOpenN;          
        }

        FD.FadeOut("LoadingScene");
	}
}
