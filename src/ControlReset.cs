/*
 * Start only checks whether an IORoot object exists and does nothing either way.
 */
using UnityEngine;

public class ControlReset : MonoBehaviour {

	void Start () {
		if (GameObject.Find ("IORoot") != null) {
		}
	}

}
