using UnityEngine;

public class DetectGround : MonoBehaviour
{
    public GameObject P0;
    private PlayMakerFSM P0FSM;
    private Rigidbody2D Rd;
    private float localTime;
    public DetectGround()
    {
    }
    private void Start()
    {
        this.P0FSM = this.P0.GetComponent<Ch_Joystick>().Movementfsm;
        this.Rd = this.P0.GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("MovingGround"))
        {
            this.P0FSM.FsmVariables.GetFsmGameObject("MovingPlat").Value = other.gameObject;
            // The player is parented to the platform so it moves with it. OnTriggerExit2D clears
            // the parent again.
            this.P0.transform.parent = other.transform;
            HutongGames.PlayMaker.FsmBool fsmBool = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmBool("OnG");
            fsmBool.Value = true;
        }
    }
    private void Update()
    {
        HutongGames.PlayMaker.FsmFloat fsmFloat = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmFloat("PlayerV");
        fsmFloat.Value = this.Rd.velocity.y;
        // The player counts as grounded once vertical speed stays within ±0.1 for three frames,
        // with localTime going 0, 0.1, 0.2 and then true. The step is per frame, not per second.
        if (this.Rd.velocity.y > -0.1f && this.Rd.velocity.y < 0.1f)
        {
            if (this.localTime >= 0.2f)
            {
                HutongGames.PlayMaker.FsmBool fsmBool = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmBool("OnG");
                fsmBool.Value = true;
            }
            else
            {
                this.localTime += 0.1f;
            }
        }
        else
        {
            this.localTime = 0f;
            HutongGames.PlayMaker.FsmBool fsmBool = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmBool("OnG");
            fsmBool.Value = false;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("MovingGround"))
        {
            this.P0.transform.parent = null;
            HutongGames.PlayMaker.FsmBool fsmBool = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmBool("OnG");
            fsmBool.Value = false;
        }
    }
}
