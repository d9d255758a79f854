/*
 * On enable, snaps to OnPos's position plus Offset and copies its rotation.
 */
using UnityEngine;

public class OnPostion : MonoBehaviour {
	public Transform OnPos;
	public Vector3 Offset;

	void OnEnable () 
	{
		transform.position = OnPos.position + Offset;
		transform.rotation = OnPos.rotation;
	}
}
