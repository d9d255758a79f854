using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

/// <summary>
/// Turns off ProCamera2D and puts the main camera at the origin, for scenes with a fixed view.
/// </summary>
public class ProcamOff : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        GameObject.Find("Main Camera").GetComponent<ProCamera2D>().enabled = false;
        // This must follow disabling, or ProCamera2D would move the camera again.
        GameObject.Find("Main Camera").transform.position = Vector3.zero;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
