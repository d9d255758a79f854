/*
 * Sets the UIScrollBar's alpha to AlphaN once at start, logging the value before and after.
 */
using UnityEngine;

public class SetScrollAlpha : MonoBehaviour {
	public float AlphaN;
	// Use this for initialization
	void Start () {
		Debug.Log(GetComponent<UIScrollBar>().alpha);
		GetComponent<UIScrollBar>().alpha = AlphaN;
		Debug.Log(GetComponent<UIScrollBar>().alpha);
	}
}
