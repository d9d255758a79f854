/*
 * Shows DataManager.Gold on a UILabel, but only when this GameObject is named money. The value is
 * re-read on start, on enable, on every physics step and when a purchase calls Refresh.
 */
using UnityEngine;

public class StatusLabel : MonoBehaviour {
	DataManager DM;
	// Use this for initialization
	void Start () {
		Refresh();
	}
	
	void OnEnable(){
		Refresh();
	}
	
	public void Refresh(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		
		if (DM != null && this.gameObject.name == "money"){
			gameObject.GetComponent<UILabel>().text = DM.Gold.ToString();			
		}
	}
	
	void FixedUpdate () {
		Refresh();
	}
}
