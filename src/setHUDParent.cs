using UnityEngine;

public class setHUDParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Find searches only this object's direct children, by name.
	transform.parent = transform.Find("UIRoot");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
