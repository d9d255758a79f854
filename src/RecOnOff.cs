/*
 * A click swaps visibility: TargetObject is shown and this object is hidden.
 */
using UnityEngine;

public class RecOnOff : MonoBehaviour {
    public GameObject TargetObject;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        TargetObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
