/*
 * Binds a UIToggle to DataManager.isGPad. The toggle is on when isGPad is false, and isPad always
 * holds the inverse of isGPad. Each click flips isGPad and re-syncs both.
 */
using UnityEngine;

public class ShowContorller : MonoBehaviour {
	
	private DataManager DM;
	public bool isPad;
	
	void OnEnable(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		Refresh();
	}
	
	void Refresh () {
		if (DM != null){
			gameObject.GetComponent<UIToggle>().value = !DM.isGPad;
			if (DM.isGPad) {
				isPad = false;
			} else {
				isPad = true;
			}
		}
	}
	
	void OnClick(){
		if (isPad) {
			DM.isGPad = !DM.isGPad;
		}else {
			DM.isGPad = !DM.isGPad;
		}
		Refresh();
	}	
}
