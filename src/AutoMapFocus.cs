/*
 * When a map entry is hovered under a non-mouse control scheme, scrolls the enclosing UIScrollView
 * toward that entry.
 */
using UnityEngine;

public class AutoMapFocus : MonoBehaviour 
{
	Transform PT;
	UIScrollView US;

	void OnEnable()
	{
		PT = transform.parent.parent.parent;
		US = PT.GetComponent<UIScrollView>();
	}
	public void OnHover()
	{
		if(UICamera.currentScheme != UICamera.ControlScheme.Mouse)
		{
			if(US.horizontalScrollBar != null)
			{
				// Position as a fraction of 5471, clamped at the ends: x = -2735.5 gives 0.5,
				// while 1000 gives about 0.18 and snaps to 0.
				float FixedValue = Mathf.Abs(transform.localPosition.x)/5471f;
				if(FixedValue <= 0.2f)
					US.horizontalScrollBar.value = 0.0f;
				else if(FixedValue > 0.8f)
					US.horizontalScrollBar.value = 1.0f;
				else
					US.horizontalScrollBar.value = FixedValue;
			}
		}
	}
}
