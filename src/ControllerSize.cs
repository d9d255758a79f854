/*
 * Lets a slider set the controller scale kept in DataManager. Slider values 0 to 1 map to sizes
 * 0.5 to 1.0, and back.
 */
using UnityEngine;

public class ControllerSize : MonoBehaviour {
	DataManager DM;
	public Camera ControllerCam;
	Rect CamRect;
	GameObject itembtn0;
	Vector3 btnPos;
	UISprite itembtnSprite;
	UISprite itemTypeSprite;
	UILabel itemNum;
	int btnsize;
	int typesize;
	int labelsize;
	UISlider slider;
	void Start () {
	}
	void Awake () {
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		itembtn0 = GameObject.Find("ItemBtn");
		slider = GetComponent<UISlider>();
	}
	
	void OnEnable () {
		// A size of zero or less becomes 1, and any other size under 0.5 becomes 0.5, so the
		// slider value shown stays within 0 to 1.
		if(DM.ControllerSize<=0){
			DM.ControllerSize=1;
		}
		if(DM.ControllerSize<0.5f){DM.ControllerSize=0.5f;}
		EventDelegate.Add(slider.onChange, Change);
		slider.value = 2*(DM.ControllerSize-0.5f);
	}
	void OnDisable(){
			// When disabled, runs Change on the ItemBtn of the object found as ItemBtn.
			if (itembtn0.GetComponent<ItemBtn> () != null) {
				itembtn0.GetComponent<ItemBtn> ().Change ();
			}
			
	}
	public void Change () {
			// For example, slider 0.5 gives size 0.75.
			DM.ControllerSize = slider.value*0.5f + 0.5f;
	}
}
