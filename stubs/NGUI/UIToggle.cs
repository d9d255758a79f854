// Replacement for NGUI's UIToggle: an on/off state; a click turns it over (a toggle in a group
// only turns on), and turning one on turns off the others in the same non-zero group.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public int group;
	bool mValue;

	public bool value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (!value || group == 0) return;
			foreach (UIToggle other in Object.FindObjectsOfType<UIToggle>())
				if (other != this && other.group == group) other.mValue = false;
		}
	}

	void OnClick()
	{
		value = group != 0 || !mValue;
	}
}
