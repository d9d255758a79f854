using UnityEngine;

public class Anticheck : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Application.genuine false disables this object, and so its children, for the rest of the
		// session.
		if(!Application.genuine)
		{
			gameObject.SetActive(false);
		}
	}
}
