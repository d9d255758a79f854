/*
 * Each frame decides whether the TouchManager on this object accepts touch input: it is on only
 * while DataManager's CurrentHP is above zero, the Pause component on the object named Pausebutton
 * is not paused, and gamepad mode is off. OnEnable caches these references and first switches
 * touch controls on.
 */
using UnityEngine;
using System.Xml.Serialization;


using InControl;
using HutongGames.PlayMaker;
public class WhenPause : MonoBehaviour 
{
	//鈕物件
	GameObject PauseBtn;
	DataManager DM;

	private Pause PP;
	private TouchManager TM;
	
	void OnEnable () 
	{
		DM=GameObject.Find("IORoot").GetComponent<DataManager>();
		PauseBtn = GameObject.Find("Pausebutton");
		PP = PauseBtn.GetComponent<Pause>();

		TM = this.gameObject.GetComponent<TouchManager>();
		TM.controlsEnabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//搜尋暫停按鈕的物件
		if (DM.CurrentHP>0)
		{
			if(this.PauseBtn == null )
			{
				PauseBtn = GameObject.Find("Pausebutton");
			}
			if(PP.PAUSE)
			{
				this.TM.controlsEnabled = false;
			}
			else if (DM.isGPad)
			{
				this.TM.controlsEnabled = false;
			}
			else
			{
				this.TM.controlsEnabled = true;
			}
		}
		else
		{
			this.TM.controlsEnabled = false;
		}
		
	}
}
