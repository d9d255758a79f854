/*
 * Shows this object's UIWidget at 0.8 alpha during play and hides it fully, at zero alpha, while
 * the game is paused.
 */
using UnityEngine;
using System.Xml.Serialization;

public class WidgetAlpha : MonoBehaviour 
{
	private Pause PP;
	private UIWidget WD;
	
	void Start () 
	{
		PP = GameObject.Find("Pausebutton").GetComponent<Pause>();
		WD = this.GetComponent<UIWidget>();
	}
	
	void FixedUpdate () 
	{
		if(!PP.PAUSE)
		{
			WD.alpha = 0.8f;
		}
		else
		{
			WD.alpha = 0f;
		}
		
		
	}
}
