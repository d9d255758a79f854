/*
 * Drives an HP or SP slider and its numeric label from DataManager, easing the bar each fixed
 * step.
 */
using UnityEngine;

public class BarLabel : MonoBehaviour {
	private UILabel LB;
	private DataManager DM;
	private UISlider Bar;
	private UISlider Bar2;
	public bool HPBar;
	public bool Regen;

	// Use this for initialization
	void Start () 
	{
		LB = this.gameObject.GetComponent<UILabel>();
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		Bar = this.transform.parent.gameObject.GetComponent<UISlider>();
		if(HPBar)
		{
			Bar.value = DM.HPF;
			Bar2 = this.transform.FindChild("HpBar2").GetComponent<UISlider>();
			Bar2.value = Bar.value;
		}
		else
		{
			DM.CurrentSP = DM.rSP;
			DM.SPF = 1.0f;
			Bar.value = 1.0f;
		}
		// Regen refills HP to maximum on start in either mode, and also sets this bar to full.
		if(Regen)
		{
			DM.CurrentHP = DM.rHP;
			DM.HPF = 1.0f;
			Bar.value = 1.0f;
		}
	}
	
	/// <summary>
	/// The bar climbs 0.01 per step toward its target but snaps down at once. In HP mode a second
	/// bar trails down 0.005 per step, so a drop from 1.0 to 0.6 leaves a fading strip for about 80
	/// steps.
	/// </summary>
	void Refresh () 
	{
		if(HPBar)
		{
			LB.text = DM.CurrentHP + "/" + DM.rHP ;
			if(Bar2.value > Bar.value)
			{
				Bar2.value -= 0.005f;
			}
			else
			{
				Bar2.value = Bar.value;
			}
			if(Bar.value < DM.HPF)
			{
				Bar.value += 0.01f;
			} 
			else
			{
				Bar.value = DM.HPF;
			}
		}
		else
		{
			LB.text = DM.CurrentSP + "/" + DM.rSP ;
			if(Bar.value < DM.SPF)
			{
				Bar.value += 0.01f;
			} 
			else
			{
				Bar.value = DM.SPF;
			}
		}
	}
	void FixedUpdate()
	{
		Refresh();
	}
}
