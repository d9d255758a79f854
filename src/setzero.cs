/*
 * Positions a camera rig. If Boss is assigned, it first sits on Boss for a while. Then, with
 * Follow set, it rides as a child of P0 between two x bounds and stops at a bound when P0 passes
 * it, keeping P0's y and z.
 */
using UnityEngine;

public class setzero : MonoBehaviour {
	public bool Follow;
	public GameObject P0;
	public float X1;
	public float X2;
	public float OffsetY;
	public Vector3 OffsetCam;
	private Transform MyTrans;
	private Camera camera0;
	private Transform P0Trans;
	public Transform Boss;
	private bool isBoss;
	public float LocalTime;
	private float Lx;
	private float Rx;
	void Awake(){

	}
	// Use this for initialization
	void Start () {
		isBoss = false;
		if (Application.targetFrameRate < 60) {
			Application.targetFrameRate = 60;
		}
		MyTrans = transform;
		P0Trans = P0.transform;
		camera0 = transform.FindChild ("Main Camera").gameObject.GetComponent<Camera> ();
		// Bounds are measured once, from the world x of the start camera's left and right viewport
		// edges. For example, X1 = -20 with the left edge at x = -8 gives Lx = -12.
		Lx = X1 - camera0.ViewportToWorldPoint (new Vector3 (0, 0, 0)).x;
		Rx = X2 - camera0.ViewportToWorldPoint (new Vector3 (1, 0, 0)).x;
		if (Boss != null) {
			isBoss = true;
		}
	}
	
	void FixedUpdate () {
		if (isBoss) {
			MyTrans.position = Boss.position + OffsetCam;
			// Counts down 0.01 per fixed step, so LocalTime 2 gives 200 steps on Boss.
			LocalTime -= 0.01f;
			if(LocalTime <= 0){
				isBoss = false;
			}
		}else{
			if (Follow) {
				if (P0.transform.position.x <= Lx) {
					MyTrans.SetParent (null);
					MyTrans.position = new Vector3 (Lx, P0Trans.position.y, P0Trans.position.z) + OffsetCam;
				} else if (P0.transform.position.x >= Rx) {
					MyTrans.SetParent (null);
					MyTrans.position = new Vector3 (Rx, P0Trans.position.y, P0Trans.position.z) + OffsetCam;
				} else {
					MyTrans.SetParent (P0Trans);
					MyTrans.localPosition = Vector3.zero + OffsetCam;
				}
			}
		}
	}
}
