/*
 * Sets this UILabel to the localized title of the item whose sprite is on the grandparent
 * UISprite, using the key made of the sprite name plus "_T". The blank placeholder sprites clear
 * the title, and an empty sprite name leaves it unchanged.
 */
using UnityEngine;
using System.Xml.Serialization;
using GoogleFu;

public class itemTitle : MonoBehaviour 
{

	UILabel Lable0;
	UISprite Sprite0;
	
	// Use this for initialization
	void OnEnable () 
	{
		Refresh();
	}
	public void Refresh()
	{
		
		Sprite0=transform.parent.parent.gameObject.GetComponent<UISprite>();
		Lable0=GetComponent<UILabel>();
		
		
		if(Sprite0.spriteName!=string.Empty)
		{
			if(Sprite0.spriteName!="blank"&&Sprite0.spriteName!="blank0")
				
			{	
				Lable0.text=Localization.Get(Sprite0.spriteName+"_T");
			}
			else
			{
				Lable0.text=string.Empty;
			}
		}
	}


}
