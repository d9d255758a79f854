/*
 * Runs an ice boss enemy. Awake builds its floating damage text, the boss health bar and three
 * coin pools; OnEnable resets health, facing presets and the coin total; Start plays the opening
 * camera cinematic. OnTriggerEnter2D turns each tagged player hit into a raw damage number and
 * passes it to Attacked, which scales it by the element table, updates the bar and calls Dead at
 * zero health. Dead switches the cinematic, sends the state machine its death event and starts the
 * coin and item drops. FixedUpdate runs the one-time victory steps and counts down the short hit
 * cooldown held in hitbool and localTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine.Audio;

public class ICEBOSSBODY : MonoBehaviour
{
    /// <summary>
    /// Boss element, 1 to 4, matched against the attack element in Attacked; any other value makes
    /// every hit deal full damage.
    /// </summary>
    public int ElementType;
    public GameObject C1;
    public GameObject C10;
    public GameObject C100;
    public EZObjectPools.EZObjectPool Coin1;
    public EZObjectPools.EZObjectPool Coin10;
    public EZObjectPools.EZObjectPool Coin100;
    public GameObject P0;
    public GameObject HUD;
    /// <summary>
    /// Base coin value; OnEnable scales it by a random 1.1 to 1.4 into CN0.
    /// </summary>
    public int Money;
    public GameObject ITEM;
    public string dropname1;
    public string dropname2;
    public string dropname3;
    public string dropname4;
    public string dropname5;
    /// <summary>
    /// Percent chance, rolled separately for each drop name in GenItems; 0 never drops and 100 or
    /// more always drops.
    /// </summary>
    public int Droprate;
    private GameObject M_hud;
    private HUDText mText;
    private HUDText mText2;
    public AudioClip Sword;
    public AudioClip Huhsound;
    public AudioClip AttackedSound;
    public AudioClip GoreSound;
    public AudioClip CritSound;
    public int EnemyHP;
    public int ATK;
    public int DEF;
    public int CurrentHP;
    public int AtkMovePow;
    public GameObject MWP;
    public GameObject Col;
    public PlayMakerFSM myFSM;
    private DataManager DM;
    /// <summary>
    /// Set by every hit and cleared by FixedUpdate when localTime runs out; while it is true the
    /// trigger handler ignores new hits.
    /// </summary>
    private bool hitbool;
    private float localTime;
    private WaitForSeconds GG;
    private UISlider HPbar;
    private Transform myTransform;
    private Rigidbody2D myRigid2d;
    private Vector3 Up3pos;
    private AudioSource audioS;
    private Vector3 Y180;
    private Vector3 Z1;
    private Vector3 pos1;
    private int CN0;
    public GameObject FrozenEffect;
    public GameObject HitEffect;
    private Ch_Joystick C0;
    /// <summary>
    /// Collider tag saved in Awake, because Dead sets it to Untagged and OnEnable puts it back.
    /// </summary>
    private string OriginalTag;
    private GameObject HPUI;
    public string BossName;
    public CinematicTarget CineTarget;
    public CinematicTarget CineTarget2; 
    public CinematicTarget CineTarget3;

    public int NextMap;
    public PlayMakerFSM DoorFSM;
    public AudioClip VicSound;
    /// <summary>
    /// Keeps the victory steps in FixedUpdate to a single run.
    /// </summary>
    bool Check;

    public AudioMixer Mixer;

    /// <summary>
    /// Runs before OnEnable, so the HUD, health bar and pools that OnEnable and the hit code use
    /// already exist. The bar gets the localized boss name here and is hidden again until OnEnable
    /// shows it.
    /// </summary>
    void Awake()
    {
        GameObject objUI = GameObject.Find("UI Root");
        M_hud = NGUITools.AddChild(objUI, this.HUD);
        M_hud.AddComponent<UIFollowTarget>().target = this.transform.FindChild("HUDPosition");
        mText = M_hud.GetComponentInChildren<HUDText>();
        mText2 = M_hud.transform.FindChild("HUD_M2").GetComponent<HUDText>();
        HPUI = GameObject.Find("BossUI").transform.FindChild("BossHP").gameObject;
        HPUI.SetActive(true);
        HPUI.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Localization.Get(BossName);
        HPbar = HPUI.GetComponent<UISlider>();
        OriginalTag = this.Col.tag;
        // Three pools of 10 coins each, one per coin value, used by CoinGen.
        Coin1 = EZObjectPools.EZObjectPool.CreateObjectPool(C1, "Coins", 10, true, true, true);
        Coin10 = EZObjectPools.EZObjectPool.CreateObjectPool(C10, "Coins10", 10, true, true, true);
        Coin100 = EZObjectPools.EZObjectPool.CreateObjectPool(C100, "Coins100", 10, true, true, true);
        HPUI.SetActive(false);
    }

        /// <summary>
        /// Queues CineTarget on the scene's cinematic camera and plays it. When no door state
        /// machine is set in the Inspector, the one on the object named Block is used; FixedUpdate
        /// enables it on victory.
        /// </summary>
        void Start()
    {
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Add(CineTarget);
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().Play();
        Check = false;
        if (DoorFSM == null)
        {
            DoorFSM = GameObject.Find("Block").GetComponent<PlayMakerFSM>();
        }
    }
    /// <summary>
    /// Hides the frozen effect and this boss's HUD text while inactive; OnEnable shows the HUD
    /// again.
    /// </summary>
    void OnDisable()
    {
        FrozenEffect.SetActive(false);
        if (M_hud != null)
            M_hud.SetActive(false);
    }

    void OnEnable()
    {
        // Random.Range(0, 10) gives 0 to 9, so z lands between 0 and 6.3 in steps of 0.7.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, Random.Range(0, 10) * 0.7f);
        // Undo the Untagged set by Dead so the collider carries its original tag again.
        Col.tag = OriginalTag;

        M_hud.SetActive(true);
        HPUI.SetActive(true);
        myTransform = this.transform;
        myRigid2d = gameObject.GetComponent<Rigidbody2D>();
        audioS = gameObject.GetComponent<AudioSource>();
        Up3pos = new Vector3(0, 6, 0);
        Y180 = new Vector3(0, -180, 0);
        // Facing presets that keep the current x and y scale: Z1 has z = -1 and pos1 has z = 1;
        // Attacked switches between them.
        Z1 = new Vector3(transform.localScale.x, transform.localScale.y, -1);
        pos1 = new Vector3(transform.localScale.x, transform.localScale.y, 1);
        MWP.GetComponent<Enemys>().Damage0 = ATK;
        P0 = GameObject.Find("Player");
        C0 = P0.GetComponent<Ch_Joystick>();
        // Full health and a full, visible bar each time the boss is enabled.
        CurrentHP = EnemyHP;
        HPbar.alpha = 1;
        HPbar.value = 1;
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();

        GG = new WaitForSeconds(0.05f);
        // Random.Range(1, 5) returns 1 to 4, so the coin total is Money times 1.1 to 1.4, rounded
        // down.
        CN0 = Mathf.FloorToInt(Money * (1 + Random.Range(1, 5) * 0.1f));
    }

    void SwordSound()
    {
        audioS.PlayOneShot(Sword, 1);
        audioS.PlayOneShot(Huhsound, 1);
    }

    /// <summary>
    /// A negative z scale is the facing Attacked sets when the attacker is on the right, so the
    /// push goes right then and left otherwise.
    /// </summary>
    void AtkMove()
    {
        if (myTransform.localScale.z < 0)
        {
            myRigid2d.AddForce(Vector2.right * AtkMovePow);
        }
        else
        {
            myRigid2d.AddForce(Vector2.right * (-AtkMovePow));
        }
    }



    /// <summary>
    /// Pays out CN0 greedily with the largest coin that fits, one coin above the boss every 0.05
    /// seconds. For example 123 gives one 100 coin, two 10 coins and three 1 coins, six spawns in
    /// all. It counts down a copy, so CN0 itself is unchanged.
    /// </summary>
    IEnumerator CoinGen()
    {
        int CN = CN0;
        while (CN > 0)
        {
            if (CN >= 100)
            {
                CN -= 100;
                Coin100.TryGetNextObject(myTransform.position + Up3pos, Quaternion.identity);
            }
            else if (CN >= 10)
            {
                CN -= 10;
                Coin10.TryGetNextObject(myTransform.position + Up3pos, Quaternion.identity);
            }
            else
            {
                CN -= 1;
                Coin1.TryGetNextObject(myTransform.position + Up3pos, Quaternion.identity);
            }
            yield return GG;
        }
    }


    /// <summary>
    /// Shared damage path for every hit: the caller supplies raw damage, the crit flag and volume,
    /// the attack element and the attacker transform. Effects and sounds play first, then damage is
    /// scaled, subtracted, shown as floating text and reflected on the bar.
    /// </summary>
    public void Attacked(bool Cri, float CriVol, int Dam, Transform other, int UpPow, int BackPow, int AtkElType)
    {

        // Switching off and on restarts the hit effect even if it is still playing.
        HitEffect.SetActive(false);
        HitEffect.SetActive(true);

        audioS.PlayOneShot(AttackedSound, 1);
        audioS.PlayOneShot(CritSound, CriVol);

        hitbool = true;
        // Starts the hit cooldown: FixedUpdate removes 0.1 each step, so new hits are ignored for
        // 12 fixed steps.
        localTime = 1.2f;

        // Rate comes from a 4 by 4 table of boss element against attack element: each boss element
        // takes 0.5 from its own element, 2 from one other, 0.3 from another and 1 from the last;
        // values outside 1 to 4 on either side give 1.
        float Rate;
        if (ElementType.Equals(1))
        {
            if (AtkElType.Equals(1))
            {
                Rate = 0.5f;
            }
            else if (AtkElType.Equals(2))
            {
                Rate = 1f;
            }
            else if (AtkElType.Equals(3))
            {
                Rate = 2f;
            }
            else if (AtkElType.Equals(4))
            {
                Rate = 0.3f;
            }
            else
            {
                Rate = 1f;
            }
        }
        else if (ElementType.Equals(2))
        {
            if (AtkElType.Equals(1))
            {
                Rate = 1f;
            }
            else if (AtkElType.Equals(2))
            {
                Rate = 0.5f;
            }
            else if (AtkElType.Equals(3))
            {
                Rate = 0.3f;
            }
            else if (AtkElType.Equals(4))
            {
                Rate = 2f;
            }
            else
            {
                Rate = 1f;
            }
        }
        else if (ElementType.Equals(3))
        {
            if (AtkElType.Equals(1))
            {
                Rate = 0.3f;
            }
            else if (AtkElType.Equals(2))
            {
                Rate = 2f;
            }
            else if (AtkElType.Equals(3))
            {
                Rate = 0.5f;
            }
            else if (AtkElType.Equals(4))
            {
                Rate = 1f;
            }
            else
            {
                Rate = 1f;
            }
        }
        else if (ElementType.Equals(4))
        {
            if (AtkElType.Equals(1))
            {
                Rate = 2f;
            }
            else if (AtkElType.Equals(2))
            {
                Rate = 0.3f;
            }
            else if (AtkElType.Equals(3))
            {
                Rate = 1f;
            }
            else if (AtkElType.Equals(4))
            {
                Rate = 0.5f;
            }
            else
            {
                Rate = 1f;
            }
        }
        else { Rate = 1f; }



        // Rounded down, so with ElementType 1 a hit of 101 from element 1 deals 50.
        int p = Mathf.FloorToInt(Dam*Rate);

        CurrentHP -= p;
        // Crits use the first text label and the stronger screen shake; normal hits use the second
        // label and the lighter shake.
        if (Cri)
        {
            mText.Add(p.ToString(), Color.white, 0);
            C0.ShakeType(2);
        }
        else
        {
            C0.ShakeType(1);
            mText2.Add(p.ToString(), Color.white, 0);
        }
        

        // Float division gives the bar fill, e.g. 750 of 1000 HP gives 0.75.
        HPbar.value = ((float)CurrentHP / (float)EnemyHP);

        // OnTriggerEnter2D only calls Attacked while CurrentHP is above zero, so from there Dead
        // runs on the hit that takes health to zero or below.
        if (CurrentHP <= 0)
        {
            Dead();
        }

        // A nonzero BackPow also stops the boss's motion and turns it toward the attacker; weapon
        // hits pass 0 and skip this.
        if (BackPow != 0)
        {

            myRigid2d.velocity = new Vector2(0, 0);
            float BP = 0;

            // Attacker at or right of the boss: a boss with z = 1 is rotated and set to z = -1 so
            // it faces the attacker.
            if (myTransform.position.x - other.transform.position.x <= 0)
            {
                if (myTransform.localScale.z == 1)
                {
                    myRigid2d.AddForce(Vector2.left * BP);
                    myTransform.localEulerAngles = Y180;
                    myTransform.localScale = Z1;

                }
                else
                {
                    myRigid2d.AddForce(Vector2.left * BP);
                }

            }


            else
            {
                // Attacker on the left: a boss with z = -1 gets zero rotation and z = 1.
                if (myTransform.localScale.z == -1)
                {
                    myRigid2d.AddForce(Vector2.right * BP);
                    myTransform.localEulerAngles = Vector3.zero;
                    myTransform.localScale = pos1;

                }
                else
                {
                    myRigid2d.AddForce(Vector2.right * BP);
                }


            }
        }
    }

   /// <summary>
   /// Turns each tagged player hit into raw damage and an element for Attacked; every branch needs
   /// hitbool clear and health above zero.
   /// </summary>
   void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("minibomb") && !hitbool && CurrentHP > 0)
        {
            // Damage times the DEX factor 1 + rDEX × (1 + rDEX × 0.005) / 100, so rDEX 20 gives
            // 1.22, then times a random 90 to 109 percent.
            float p0 = other.GetComponentInParent<ThrowBomb>().Dam * (1 + DM.rDEX * (1 + DM.rDEX * 0.005f) * 0.01f) * Random.Range(90, 110) * 0.01f;

            Attacked(true, 0.5f, Mathf.FloorToInt(p0), other.transform, 0, 400, 1);

        }

        if (other.gameObject.CompareTag("Magic") && !hitbool && CurrentHP > 0)
        {
            // Magic comes from a MagicUrn, or else from a PetFire; both use the bomb's DEX
            // formula, and pet hits pass a BackPow of 30 instead of 400.
            if(other.GetComponentInParent<MagicUrn>() != null)
            {
                int p0 = Mathf.FloorToInt(other.GetComponentInParent<MagicUrn>().Dam * (1 + DM.rDEX * (1 + DM.rDEX * 0.005f) * 0.01f) * Random.Range(90, 110) * 0.01f);

                int ET = other.GetComponentInParent<MagicUrn>().Type;
                if (ET.Equals(4))
                {
                    Attacked(true, 0.6f, p0, other.transform, 1000, 400, 4);
                }
                else if (ET.Equals(3))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 400, 3);
                    // Element 3 also restarts the frozen effect and, if the boss survived, sends
                    // the state machine its Attacked event.
                    FrozenEffect.SetActive(false);
                    FrozenEffect.SetActive(true);
                    if (CurrentHP > 0)
                        myFSM.SendEvent("Attacked");
                }
                else if (ET.Equals(2))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 400, 2);
                }

                else if (ET.Equals(1))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 400, 1);
                }
                else {
                    // Other types are passed as element 0, which the table treats as full damage.
                    Attacked(true, 0.6f, p0, other.transform, 0, 400, 0);
                }
            }
            else
            {
                int p0 = Mathf.FloorToInt(other.GetComponentInParent<PetFire>().Dam * (1 + DM.rDEX * (1 + DM.rDEX * 0.005f) * 0.01f) * Random.Range(90, 110) * 0.01f);

                int ET = other.GetComponentInParent<PetFire>().Type;
                if (ET.Equals(4))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 30, 4);
                }
                else if (ET.Equals(3))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 30, 3);
                    FrozenEffect.SetActive(false);
                    FrozenEffect.SetActive(true);
                    if (CurrentHP > 0)
                        myFSM.SendEvent("Attacked");
                }
                else if (ET.Equals(2))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 30, 2);
                }

                else if (ET.Equals(1))
                {
                    Attacked(true, 0.6f, p0, other.transform, 0, 30, 1);
                }
                else {
                    Attacked(true, 0.6f, p0, other.transform, 0, 30, 0);
                }
            }
        }

        if (other.gameObject.CompareTag("Throwing") && !hitbool && CurrentHP > 0)
        {

            // Uses a random base of 80 to 119 scaled by the same DEX factor, not a damage value
            // from the thrown object.
            int p1 = Mathf.FloorToInt(Random.Range(80, 120) * (1 + DM.rDEX * (1 + DM.rDEX * 0.005f) * 0.01f));
            Attacked(true, 0.3f, p1, other.transform, 0, 300, 0);
        }

        if (other.gameObject.CompareTag("Weapon") && !hitbool && CurrentHP > 0)
        {
            // Roll 0 to 99; rolls at or above rCrit are normal hits, so rCrit works as the crit
            // chance in percent.
            int Cirt = Random.Range(0, 100);
            int p0;
            if (Cirt >= DM.rCrit)
            {
                // Defense factor (4000 + d) / (4000 + 10d) with d = DEF - PEN: d = 0 gives 1 and d
                // = 100 gives 0.82. Then times 0.90 to 0.99 from the roll.
                p0 = Mathf.FloorToInt(DM.rATK * ((4000f + DEF - DM.PEN) / (4000f + (DEF - DM.PEN) * 10f) )* (Random.Range(90, 100) * 0.01f));
                Attacked(false, 0.3f, p0, other.transform, 0, 0, DM.CurrentElement);
            }

            else
            {
                // A crit doubles the floored normal value and plays the crit sound again at full
                // volume, on top of the one in Attacked.
                p0 = 2 * Mathf.FloorToInt(DM.rATK * ((4000f + DEF - DM.PEN) / (4000f + (DEF - DM.PEN) * 10f)) * (Random.Range(90, 100) * 0.01f));
                audioS.PlayOneShot(CritSound, 1);
                Attacked(true, 0.5f, p0, other.transform, 0, 0, DM.CurrentElement);
            }



        }
    }

    /// <summary>
    /// Swaps the camera cinematic to CineTarget2, clears the collider tag until OnEnable restores
    /// it and sends the Dead event. It hides the bar and starts the coin and item drops; the
    /// victory steps run in FixedUpdate.
    /// </summary>
    void Dead()
    {
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Clear();
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Add(CineTarget2);
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().Play();
        C0.ShakeType(1);
        Col.tag = "Untagged";
        myFSM.SendEvent("Dead");
        this.GetComponent<PopUpButton>().Pop();
        HPbar.alpha = 0;
        StartCoroutine(CoinGen());
        GenItems();
    }


    /// <summary>
    /// Called by IceBreak at each ice break to swap the cinematic to CineTarget3 and play it.
    /// </summary>
    public void IceBreakCam()
    {
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Clear();
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Add(CineTarget3);
        GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().Play();
    }


    /// <summary>
    /// Each non-empty drop name gets its own Droprate roll, so several items can drop at once; each
    /// spawns an ITEM copy above the boss showing that name's sprite.
    /// </summary>
    void GenItems()
    {
        if (dropname1 != string.Empty)
        {
            if (Random.Range(0, 100) < Droprate)
            {
                GameObject item0 = (GameObject)Instantiate(this.ITEM, myTransform.position + Up3pos, Quaternion.identity);
                item0.GetComponent<GetEquipment>().sprite.SetSprite(dropname1);
            }
        }

        if (dropname2 != string.Empty)
        {
            if (Random.Range(0, 100) < Droprate)
            {
                GameObject item1 = (GameObject)Instantiate(this.ITEM, myTransform.position + Up3pos, Quaternion.identity);
                item1.GetComponent<GetEquipment>().sprite.SetSprite(dropname2);
            }
        }

        if (dropname3 != string.Empty)
        {
            if (Random.Range(0, 100) < Droprate)
            {
                GameObject item2 = (GameObject)Instantiate(this.ITEM, myTransform.position + Up3pos, Quaternion.identity);
                item2.GetComponent<GetEquipment>().sprite.SetSprite(dropname3);
            }
        }

        if (dropname4 != string.Empty)
        {
            if (Random.Range(0, 100) < Droprate)
            {
                GameObject item3 = (GameObject)Instantiate(this.ITEM, myTransform.position + Up3pos, Quaternion.identity);
                item3.GetComponent<GetEquipment>().sprite.SetSprite(dropname4);
            }
        }

        if (dropname5 != string.Empty)
        {
            if (Random.Range(0, 100) < Droprate)
            {
                GameObject item4 = (GameObject)Instantiate(this.ITEM, myTransform.position + Up3pos, Quaternion.identity);
                item4.GetComponent<GetEquipment>().sprite.SetSprite(dropname5);
            }
        }
    }

    /// <summary>
    /// Once health reaches zero: sets the BgmVol mixer parameter to -80, raises MapOpen to NextMap
    /// but never lowers it, enables the door state machine and plays the victory sound.
    /// </summary>
    void FixedUpdate()
    {
        if(CurrentHP <= 0 & !Check)
        {
            Mixer.SetFloat("BgmVol", -80);

            if(DM.MapOpen < NextMap)
            {
                DM.MapOpen = NextMap;
            }
            DoorFSM.enabled = true;
            this.GetComponent<AudioSource>().PlayOneShot(VicSound);
            Check = true;
        }
        // Hit cooldown: 1.2 in steps of 0.1 gives 12 steps before hitbool clears.
        if (hitbool)
        {
            localTime -= 0.1f;
            if(localTime <= 0)
                hitbool = false;
        }
    }
}
