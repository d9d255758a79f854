using UnityEngine;

/// <summary>
/// Rebuilds the item grid on every physics step so counts stay current.
/// </summary>
public class gridUpdate : MonoBehaviour {


	itemGrid Grid;


	// Use this for initialization
	void Start () {
		Grid = GetComponent<itemGrid>();
	}
	
	void FixedUpdate () {
		Grid.Refresh();
	}
}
