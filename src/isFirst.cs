/*
 * Picks the scene that the FadeLoadScene on this object will load: Scene0 while DataManager's Day
 * is at most this Day, otherwise Scene1.
 */
using UnityEngine;

public class isFirst : MonoBehaviour {

	DataManager DM;
	public int Day;
	public string Scene0;
	public string Scene1;

	// Use this for initialization
	void Start () {
		DM=GameObject.Find("IORoot").GetComponent<DataManager>();

			if(DM.Day<=Day)
			{
				GetComponent<FadeLoadScene>().levelName = Scene0;
			}
			else
			{
				GetComponent<FadeLoadScene>().levelName = Scene1;
			}






	}
}
