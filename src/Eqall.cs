/*
 * Clicking this object runs EqAll on the DataManager found on IORoot.
 */
using UnityEngine;

public class Eqall : MonoBehaviour {

	void OnClick(){
		GameObject.Find("IORoot").GetComponent<DataManager>().EqAll();
	}
}
