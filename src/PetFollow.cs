/*
 * Moves a pet toward the PetPos marker each fixed step and mirrors it, by Y rotation and Z scale,
 * depending on which side of the player it is on. It snaps straight to the marker if it falls more
 * than 15 units away. Otherwise each step covers 5% of the remaining gap on each axis, so movement
 * eases in.
 */
using UnityEngine;
 
 
public class PetFollow: MonoBehaviour {
    private Transform PetPos;
    private Transform MyTrans;

    float Tx;
    float Ty;

    Vector3 forX;
    Vector3 forY;

    Transform P0;
    // Use this for initialization
    void Start()
    {
        PetPos = GameObject.Find("PetPos").transform;
        P0 = GameObject.Find("Player").transform;
        MyTrans = this.gameObject.GetComponent<Transform>();
    }

    float Dis;

    void FixedUpdate()
    {
        // The distance includes z, although only x and y are moved below.
        Dis = Vector3.Distance(MyTrans.position, PetPos.position);
        if (MyTrans.position.x < P0.position.x)
        {
            MyTrans.rotation = Quaternion.Euler(0, -180, 0);
            MyTrans.localScale = new Vector3(1f, 1f, -1f);
        }
        else
        {
            MyTrans.rotation = Quaternion.Euler(0, 0, 0);
            MyTrans.localScale = new Vector3(1f, 1f, 1f);
        }

        // The snap happens before the step sizes are computed, so a snapped pet makes no further
        // move this step.
        if (Dis > 15f)
        {
            MyTrans.position = PetPos.position;
        }

        // Each step is 5% of the gap: a 10-unit x gap moves 0.5, leaving 9.5, then the next step
        // moves 0.475, so the pet slows as it closes in.
        Tx = 0.05f * Mathf.Abs(MyTrans.position.x - PetPos.position.x);
        Ty = 0.05f * Mathf.Abs(MyTrans.position.y - PetPos.position.y);

        forX = new Vector3(Tx, 0f, 0f);
        forY = new Vector3(0f, Ty, 0f);
       
        // The 0.01 dead zone stops movement once the pet is within 0.01 of the marker on that
        // axis.
        if (MyTrans.position.x < PetPos.position.x - 0.01f)
        {
            MyTrans.position += forX;
        }
        else if (MyTrans.position.x > PetPos.position.x + 0.01f)
        {
            MyTrans.position -= forX;
        }

        if (MyTrans.position.y < PetPos.position.y - 0.01f)
        {
            MyTrans.position += forY;
        }
        else if (MyTrans.position.y > PetPos.position.y + 0.01f)
        {
            MyTrans.position -= forY;
        }        
    }
}
