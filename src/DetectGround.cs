using HutongGames.PlayMaker;
using UnityEngine;

public class DetectGround : MonoBehaviour
{
    public GameObject P0;
    private PlayMakerFSM P0FSM;
    private Rigidbody2D Rd;
    private float localTime;
    private void Start()
    {
        P0FSM = P0.GetComponent<Ch_Joystick>().Movementfsm;
        Rd = P0.GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("MovingGround"))
        {
            P0FSM.FsmVariables.GetFsmGameObject("MovingPlat").Value = other.gameObject;
            // The player is parented to the platform so it moves with it. OnTriggerExit2D clears
            // the parent again.
            P0.transform.parent = other.transform;
            FsmVariables.GlobalVariables.GetFsmBool("OnG").Value = true;
        }
    }
    private void Update()
    {
        FsmVariables.GlobalVariables.GetFsmFloat("PlayerV").Value = Rd.velocity.y;
        // The player counts as grounded once vertical speed stays within ±0.1 for three frames,
        // with localTime going 0, 0.1, 0.2 and then true. The step is per frame, not per second.
        if (Rd.velocity.y > -0.1f && Rd.velocity.y < 0.1f)
        {
            if (localTime >= 0.2f)
            {
                FsmVariables.GlobalVariables.GetFsmBool("OnG").Value = true;
            }
            else
            {
                localTime += 0.1f;
            }
        }
        else
        {
            localTime = 0f;
            FsmVariables.GlobalVariables.GetFsmBool("OnG").Value = false;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("MovingGround"))
        {
            P0.transform.parent = null;
            FsmVariables.GlobalVariables.GetFsmBool("OnG").Value = false;
        }
    }
}
