/*
 * Sends a boss state machine up to three events as its health falls: FixedUpdate compares the
 * body's health fraction with each threshold and sends that event once, and OnEnable clears the
 * flags and reads full health.
 */
using UnityEngine;

public class ICEBOSSPHASE : MonoBehaviour {
    public float Phase1;
    public float Phase2;
    public float Phase3;

    private bool Ph1;
    private bool Ph2;
    private bool Ph3;
    private float Hp;
    private float Percent;

    public ICEBOSSBODY BB;
    public string EventName1;
    public string EventName2;
    public string EventName3;
    public PlayMakerFSM PM;

    void OnEnable()
    {
        Ph1 = false;
        Ph2 = false;
        Ph3 = false;
        Hp = BB.EnemyHP;
    }

    void FixedUpdate()
    {
        // Integer health over float Hp gives a fraction, e.g. 699 of 1000 is 0.699, below a 0.7
        // threshold. A threshold of 0 is skipped, and nothing fires once health is zero.
        Percent = BB.CurrentHP / Hp;
        if (Percent > 0)
        {
            if (Phase1 != 0)
            {
                if (!Ph1 && Percent < Phase1)
                {
                    if (EventName1 != string.Empty)
                    {
                        PM.SendEvent(EventName1);
                    }

                    Ph1 = true;
                }
            }

            if (Phase2 != 0)
            {
                if (!Ph2 && Percent < Phase2)
                {
                    if (EventName2 != string.Empty)
                    {
                        PM.SendEvent(EventName2);
                    }
                    Ph2 = true;
                }
            }

            if (Phase3 != 0)
            {
                if (!Ph3 && Percent < Phase3)
                {
                    if (EventName3 != string.Empty)
                    {
                        PM.SendEvent(EventName3);
                    }
                    Ph3 = true;
                }
            }

        }
    }

}
