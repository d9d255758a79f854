/*
 * On click, moves TargetObject to local position Pos1 when the toggle is on, or to Pos2 when off.
 */
using UnityEngine;

public class TogglePosition : MonoBehaviour {
	public Vector3 Pos1;
	public Vector3 Pos2;
	public GameObject TargetObject;
	public void OnClick(){
		if (GetComponent<UIToggle>().value){
			TargetObject.transform.localPosition = Pos1;
		}
		else{
			TargetObject.transform.localPosition = Pos2;
		}
	}
}
