/*
 * Hides a UISprite or UISlider while the game is paused by setting its alpha to zero, and restores
 * the alpha captured in Start once unpaused. The isSprite flag picks which of the two widgets is
 * read and written, so only that one needs assigning.
 */
using UnityEngine;
using System.Xml.Serialization;

public class WhenPauseAlpha : MonoBehaviour 
{
	private GameObject PauseBtn;
	private Pause PP;

	public UISlider Slider;
	public UISprite Sprite0;

	private float DefaultAlpha;

	public bool isSprite;

	void Start () 
	{
		PauseBtn = GameObject.Find("Pausebutton");
		PP = PauseBtn.GetComponent<Pause>();

		if(isSprite)
		{
			DefaultAlpha = Sprite0.alpha;
		}
		else
		{
			DefaultAlpha = Slider.alpha;
		}
	}

	void FixedUpdate () 
	{
		//搜尋暫停按鈕的物件
		if(this.PauseBtn == null )
		{
			PauseBtn = GameObject.Find("Pausebutton");
		}
		if(PP.PAUSE)
		{
			if(isSprite)
			{
				this.Sprite0.alpha = 0f;
			}
			else 
			{
				this.Slider.alpha = 0f;
			}

		}
		else
		{
			if(isSprite)
			{
				this.Sprite0.alpha = DefaultAlpha;
			}
			else 
			{
				this.Slider.alpha = DefaultAlpha;
			}
		}
	}
}
