// Replacement for NGUI's widgets (UIWidget, UIBasicSprite, UISprite, UILabel): nothing is drawn,
// the widget keeps its UI state (colour and alpha, size, sprite name, flip, text, font size).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width;
	public int height;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally }

	public Flip flip;
}

public class UISprite : UIBasicSprite
{
	public string spriteName = "";
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize;
}
