/*
 * On click, passes URL to Application.OpenURL unless it is null or empty.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {
	public string URL;
	void OnClick () 
	{
		if( !string.IsNullOrEmpty(URL))
		{
			Application.OpenURL(URL);
		}
	}
}
