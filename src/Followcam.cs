/*
 * Each frame moves the camera toward the target plus OffesetCam by at most followSpeed units per
 * second, then clamps x into [Xmin, Xmax].
 */
using UnityEngine;

public class Followcam : MonoBehaviour {

    public Transform TargetPlayer;
    public float followSpeed = 50f;
    public Vector3 OffesetCam = new Vector3(0, 2.3f, 0);
    public float Xmin = -75f;
    public float Xmax = 75f;
	// Use this for initialization
	void Start () {
        // Snaps to the target without the offset or the clamp; unlike Update, Start does not check
        // TargetPlayer for null.
        this.transform.position = TargetPlayer.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (TargetPlayer != null){
            Vector3 fromPos = this.transform.position;
            Vector3 toPos = Vector3.MoveTowards(fromPos, TargetPlayer.position + OffesetCam, followSpeed * Time.deltaTime);
            if (toPos.x < Xmin){
                toPos.x = Xmin;
            }
            if (toPos.x > Xmax){
                toPos.x = Xmax;
            }
            this.transform.position = toPos;
        }
	}
}
