using UnityEngine;

public class setHUDParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// The UI root is looked up in the scene by name.
	transform.parent = GameObject.Find("UIRoot").transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
