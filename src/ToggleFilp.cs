/*
 * On click, mirrors the sprite horizontally while the toggle is on and unmirrors it when off.
 */
using UnityEngine;


public class ToggleFilp : MonoBehaviour  {
	public void OnClick(){
		if (GetComponent<UIToggle>().value){
			GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
		}
		else{
			GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
		}
	}
}
