/*
 * Hides itself at start unless DM.MapOpen equals the parent MapOpen's Num.
 */
using UnityEngine;

public class NewWayCheck : MonoBehaviour {
	DataManager DM;
	void Start () 
	{
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();

		if(DM.MapOpen != transform.parent.GetComponent<MapOpen>().Num)
		{
			gameObject.SetActive(false);
		}
	}
}
