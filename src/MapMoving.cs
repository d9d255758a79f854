/*
 * Moves Scrollbar0 by Val once per click, and again on every fixed step while held.
 */
using UnityEngine;

public class MapMoving : MonoBehaviour
{
	public UIScrollBar Scrollbar0;
	public float Val;
	private bool bIsPress;
	
	void OnClick ()
	{		
		Scrollbar0.value += Val;		
	}

	void OnPress (bool isDown) 
	{
		if(isDown==true)
		{
			bIsPress = true;
		}
		else
		{
			bIsPress = false;
		}	
	}

	void FixedUpdate () 
	{
		if(bIsPress == true)
		{
			Scrollbar0.value += Val;
		}
	}
}
