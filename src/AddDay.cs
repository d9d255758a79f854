using UnityEngine;

public class AddDay : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Runs on every Start, so each load of a scene holding this component counts as one day.
		GameObject.Find("IORoot").GetComponent<DataManager>().Day ++;
	}

}
