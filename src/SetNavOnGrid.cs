/*
 * Links each child of a UIGrid to its neighbours for key navigation, treating the grid as three
 * columns. Left and right are the previous and next child, up and down are three children back or
 * forward, and only child 0 starts selected.
 */
using UnityEngine;

public class SetNavOnGrid : MonoBehaviour {
	int MyN;
	// Use this for initialization
	void OnEnable () {
		UIKeyNavigation KN = GetComponent<UIKeyNavigation>();
		UIGrid Gd = transform.parent.gameObject.GetComponent<UIGrid>();
		MyN = Gd.GetIndex(transform);
		if (MyN == 0){
			KN.startsSelected = true;
		}else {
			KN.startsSelected = false;
		}
		
		if (MyN >= 1 && Gd.GetChild(MyN-1) != null){
			KN.onLeft = Gd.GetChild(MyN-1).gameObject;	
		}
		if (Gd.GetChild(MyN+1) != null){
			KN.onRight = Gd.GetChild(MyN+1).gameObject;	
		}
		// For index 4, up is child 1 and down is child 7. The left and right links do not stop at
		// row ends, so index 3's left is index 2.
		if (MyN >= 3 && Gd.GetChild(MyN-3) != null){
			KN.onUp = Gd.GetChild(MyN-3).gameObject;	
		}
		if (Gd.GetChild(MyN+3) != null){
			KN.onDown = Gd.GetChild(MyN+3).gameObject;	
		}
	}
	

	
}
