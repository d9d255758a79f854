/*
 * Each fixed step, sets the sprite's alpha to 0 while the Pausebutton's PAUSE is set, and to 1
 * otherwise.
 */
using UnityEngine;

public class PauseTransperent : MonoBehaviour
{
	Pause pause0;
	UISprite Sprite0;

	void Start () 
	{
		pause0 = GameObject.Find("Pausebutton").GetComponent<Pause>();
		Sprite0 = GetComponent<UISprite>();
	}

    void FixedUpdate()
    {
		if(pause0.PAUSE==true)
		{
			Sprite0.alpha = 0;
		}
		else
		{
			Sprite0.alpha = 1;
		}
    }
}
