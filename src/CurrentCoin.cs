/*
 * Shows DataManager's Gold in this object's label each time the object is enabled or Refresh is
 * called.
 */
using UnityEngine;

public class CurrentCoin : MonoBehaviour {
	DataManager DM;
	UILabel Label;
	void OnEnable () {
		Refresh ();
	}
	public void Refresh () {
		DM = GameObject.Find ("IORoot").GetComponent<DataManager> ();
		Label = gameObject.GetComponent<UILabel>();
		if (DM != null) {
			Label.text = DM.Gold.ToString ();
		}
	}
}
