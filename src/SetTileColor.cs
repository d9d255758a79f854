/*
 * Tints this renderer's own material instance with fadeA once at start.
 */
using UnityEngine;

public class SetTileColor : MonoBehaviour {
	public Color fadeA;
	Material M;
	// Use this for initialization
	void Start () {
		M = gameObject.GetComponent<Renderer>().material;
		M.color = fadeA;
	}
}
