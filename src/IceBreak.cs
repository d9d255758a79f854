/*
 * Breaks four ice pieces on the boss as its health drops: FixedUpdate checks the body's health
 * fraction against four thresholds, each only once, and starts a break coroutine. OnEnable makes
 * all four pieces visible and white again, hides their shard effects and clears the flags.
 */
using UnityEngine;
using System.Collections;

public class IceBreak : MonoBehaviour {
    public float Phase1;
    public float Phase2;
    public float Phase3;
    public float Phase4;

    private bool Ph1;
    private bool Ph2;
    private bool Ph3;
    private bool Ph4;
    private float Hp;
    private float Percent;

    public ICEBOSSBODY BB;

    public GameObject Ice1;
    public GameObject Ice2;
    public GameObject Ice3;
    public GameObject Ice4;
    public GameObject IceEffect1;
    public GameObject IceEffect2;
    public GameObject IceEffect3;
    public GameObject IceEffect4;

    /// <summary>
    /// Transparent white, used to fade a piece out before it is hidden.
    /// </summary>
    private Color trans;
    
    public PlayMakerFSM PM;
	
    void OnEnable()
    {
        Ice1.SetActive(true);
        Ice1.GetComponent<tk2dSprite>().color = Color.white;
        Ice2.SetActive(true);
        Ice2.GetComponent<tk2dSprite>().color = Color.white;
        Ice3.SetActive(true);
        Ice3.GetComponent<tk2dSprite>().color = Color.white;
        Ice4.SetActive(true);
        Ice4.GetComponent<tk2dSprite>().color = Color.white;
        IceEffect1.SetActive(false);
        IceEffect2.SetActive(false);
        IceEffect3.SetActive(false);
        IceEffect4.SetActive(false);
        Ph1 = false;
        Ph2 = false;
        Ph3 = false;
        Ph4 = false;
        Hp = BB.EnemyHP;
        trans = Color.white;
        trans.a = 0f;

    }

    /// <summary>
    /// Plays the boss's ice-break cinematic, sends OTL to the state machine, halves game speed and
    /// shows the shards. WaitForSeconds runs on scaled time, so the 2 seconds last about 4 real
    /// seconds before speed returns to 1 and the piece hides.
    /// </summary>
    IEnumerator BreakIce(GameObject Ice, GameObject Shard)
    {
        BB.IceBreakCam();
        PM.SendEvent("OTL");
        Time.timeScale = 0.5f;
        Shard.SetActive(true);
        Ice.GetComponent<tk2dSprite>().color = trans;

        yield return new WaitForSeconds(2);

        Time.timeScale = 1f;
        Ice.SetActive(false);
    }

    /// <summary>
    /// Same as BreakIce without the OTL event; used for the fourth piece.
    /// </summary>
    IEnumerator BreakIce2(GameObject Ice, GameObject Shard)
    {
        BB.IceBreakCam();
        Time.timeScale = 0.5f;
        Shard.SetActive(true);
        Ice.GetComponent<tk2dSprite>().color = trans;

        yield return new WaitForSeconds(2);

        Time.timeScale = 1f;
        Ice.SetActive(false);
        
    }



    void FixedUpdate()
    {
        // A zero threshold is skipped, and one hit that crosses several thresholds breaks several
        // pieces in the same step.
        Percent = BB.CurrentHP / Hp;
        if (Percent > 0)
        {
            if (Phase1 != 0)
            {
                if (!Ph1 && Percent < Phase1)
                {
                    StartCoroutine(BreakIce(Ice1, IceEffect1));

                    Ph1 = true;
                }
            }

            if (Phase2 != 0)
            {
                if (!Ph2 && Percent < Phase2)
                {
                    StartCoroutine(BreakIce(Ice2, IceEffect2));
                    Ph2 = true;
                }
            }

            if (Phase3 != 0)
            {
                if (!Ph3 && Percent < Phase3)
                {
                    StartCoroutine(BreakIce(Ice3, IceEffect3));
                    
                    Ph3 = true;
                }
            }

            if (Phase4 != 0)
            {
                if (!Ph4 && Percent < Phase4)
                {
                    StartCoroutine(BreakIce2(Ice4, IceEffect4));
                    Ph4 = true;
                }
            }
        }
    }

}
