/*
 * Sets the label text once at start to the localized string for ID.
 */
using UnityEngine;

public class MenuLocal : MonoBehaviour {
	public string ID;
	void Start () 
	{
		gameObject.GetComponent<UILabel>().text = Localization.Get(ID);
	}
	
	void Update () 
	{
	
	}
}
