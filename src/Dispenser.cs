using System.Collections;
using EZObjectPools;
using UnityEngine;

/// <summary>
/// Pooled enemy that takes hits from player attacks, shows damage numbers and an HP bar on a HUD
/// instance, drives a PlayMaker FSM's attack and death events, and on death sprays coins and rolls
/// item drops. Per-life state is reset in OnEnable, so a disabled instance can be reused.
/// </summary>
public class Dispenser : MonoBehaviour
{
    public GameObject ShootObject;
    public EZObjectPool ObjectPool;
    public int PoolSize;
    public Transform DispensePoint;
    public AudioClip fxSound;
    public float volume;
    public GameObject C1;
    public GameObject C10;
    public GameObject C100;
    public EZObjectPool Coin1;
    public EZObjectPool Coin10;
    public EZObjectPool Coin100;
    public GameObject P0;
    public GameObject HUD;
    public GameObject ITEM;
    public string dropname1;
    public string dropname2;
    public string dropname3;
    public string dropname4;
    public string dropname5;
    public int Droprate;
    private GameObject M_hud;
    private HUDText mText;
    private HUDText mText2;
    public AudioClip Sword;
    public AudioClip crashsound;
    public AudioClip CritSound;
    public int Money;
    public float AtkRange;
    public int Damgae;
    public int EnemyHP;
    public int DEF;
    private int CurrentHP;
    public GameObject Col;
    public PlayMakerFSM myFSM;
    public GameObject HitEffect;
    private DataManager DM;
    private bool hitbool;
    private float localTime;
    private WaitForSeconds GG;
    private UISlider HPbar;
    private Transform myTransform;
    private Vector3 Up3pos;
    private AudioSource audioS;
    private float Dis;
    private float Ydis0;
    private int CN0;
    private string OriginalTag;
    private Ch_Joystick C0;
    private void Awake()
    {
        // Writes the damage into the projectile prefab before the pool is built, so every pooled
        // copy starts with Damgae.
        ShootObject.GetComponent<ShootObject>().Damage = Damgae;
        ObjectPool = EZObjectPool.CreateObjectPool(ShootObject, ShootObject.name, PoolSize, true, true, true);
        // One HUD instance per enemy, parented under HUDRoot.go and hidden until OnEnable shows
        // it.
        M_hud = NGUITools.AddChild(HUDRoot.go, HUD);
        mText = M_hud.GetComponentInChildren<HUDText>();
        mText2 = M_hud.transform.FindChild("HUD_M2").GetComponent<HUDText>();
        M_hud.AddComponent<UIFollowTarget>().target = transform.FindChild("HUDPosition");
        HPbar = M_hud.transform.FindChild("HP_M").GetComponent<UISlider>();
        M_hud.SetActive(false);
        // Kept so OnEnable can restore the tag that Dead replaces with "Untagged".
        OriginalTag = Col.tag;
        // Three coin pools of 10 objects each, which CoinGen draws from when splitting the reward
        // into 100, 10 and 1 denominations.
        Coin1 = EZObjectPool.CreateObjectPool(C1, "Coins", 10, true, true, true);
        Coin10 = EZObjectPool.CreateObjectPool(C10, "Coins10", 10, true, true, true);
        Coin100 = EZObjectPool.CreateObjectPool(C100, "Coins100", 10, true, true, true);
    }
    private void OnDisable()
    {
        // Hides the HUD instance while the enemy is disabled.
        if (M_hud != null)
        {
            M_hud.SetActive(false);
        }
    }
    private void OnEnable()
    {
        // Reset for each life: tag, HUD, HP and bar are restored, and the "Player" and "IORoot"
        // objects are looked up by name, so both must exist whenever the enemy is enabled.
        Col.tag = OriginalTag;
        M_hud.SetActive(true);
        myTransform = transform;
        audioS = gameObject.GetComponent<AudioSource>();
        Up3pos = new Vector3(0f, 3f, 0f);
        P0 = GameObject.Find("Player");
        C0 = P0.GetComponent<Ch_Joystick>();
        CurrentHP = EnemyHP;
        HPbar.alpha = 1f;
        HPbar.value = 1f;
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        GG = new WaitForSeconds(0.05f);
        // Random.Range(1, 5) on ints yields 1 to 4, so the reward is Money scaled by 1.1 to 1.4
        // and rolled once per life. For example, Money 100 with a roll of 2 gives floor(100 * 1.2)
        // = 120.
        CN0 = Mathf.FloorToInt(Money * (1f + Random.Range(1, 5) * 0.1f));
    }
    private void SwordSound()
    {
        audioS.PlayOneShot(Sword, 1f);
    }
    private IEnumerator CoinGen()
    {
        // Greedy split from the largest coin down, one coin per 0.05 s wait. For example, 123
        // gives one 100-coin, then two 10-coins, then three 1-coins. A value of 0 or less spawns
        // nothing.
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
                CN--;
                Coin1.TryGetNextObject(myTransform.position + Up3pos, Quaternion.identity);
            }
            yield return GG;
        }
    }
    private void Dispense()
    {
        GetComponent<AudioSource>().PlayOneShot(fxSound, volume);
        ObjectPool.TryGetNextObject(DispensePoint.position, DispensePoint.rotation);
    }
    /// <summary>
    /// Shared damage path for every trigger hit. It sets hitbool and restarts localTime, which
    /// opens the window during which OnTriggerEnter2D ignores further hits until FixedUpdate runs
    /// it down. Critical hits use the mText popup and ShakeType(2); normal hits use mText2 and
    /// ShakeType(1).
    /// </summary>
    public void Attacked(bool Cri, float CriVol, int Dam, Transform other, int UpPow, int BackPow)
    {
        audioS.PlayOneShot(CritSound, CriVol);
        hitbool = true;
        HitEffect.SetActive(true);
        localTime = 1f;
        CurrentHP -= Dam;
        if (Cri)
        {
            mText.Add(Dam.ToString(), Color.white, 0f);
            C0.ShakeType(2);
        }
        else
        {
            mText2.Add(Dam.ToString(), Color.white, 0f);
            C0.ShakeType(1);
        }
        // HP drops below zero on overkill, so the bar value can be negative.
        HPbar.value = (float)CurrentHP / (float)EnemyHP;
        if (CurrentHP <= 0)
        {
            Dead();
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Each tag check tests hitbool, and Attacked sets it, so at most one branch applies per
        // contact. No hits register after death.
        if (other.gameObject.CompareTag("minibomb") && !hitbool && CurrentHP > 0)
        {
            // Random.Range(90, 110) on ints gives 90 to 109, so the damage is 90% to 109% of the
            // bomb's Dam, floored.
            int Dam = Mathf.FloorToInt((float)other.GetComponentInParent<ThrowBomb>().Dam * Random.Range(90, 110) * 0.01f);
            Attacked(true, 0.5f, Dam, other.transform, 0, 400);
        }
        if (other.gameObject.CompareTag("Magic") && !hitbool && CurrentHP > 0)
        {
            // Magic hits read their damage from a MagicUrn if one is found in the parents,
            // otherwise from a PetFire. Type 4 is the only case that passes 1000 as UpPow. Every
            // other type is sent identically.
            if (other.GetComponentInParent<MagicUrn>() != null)
            {
                int Dam = Mathf.FloorToInt((float)other.GetComponentInParent<MagicUrn>().Dam * Random.Range(90, 110) * 0.01f);
                if (other.GetComponentInParent<MagicUrn>().Type == 4)
                {
                    Attacked(true, 0.6f, Dam, other.transform, 1000, 400);
                }
                else if (other.GetComponentInParent<MagicUrn>().Type == 3)
                {
                    Attacked(true, 0.6f, Dam, other.transform, 0, 400);
                }
                else
                {
                    Attacked(true, 0.6f, Dam, other.transform, 0, 400);
                }
            }
            else
            {
                int Dam = Mathf.FloorToInt((float)other.GetComponentInParent<PetFire>().Dam * Random.Range(90, 110) * 0.01f);
                if (other.GetComponentInParent<PetFire>().Type == 4)
                {
                    Attacked(true, 0.6f, Dam, other.transform, 1000, 400);
                }
                else if (other.GetComponentInParent<PetFire>().Type == 3)
                {
                    Attacked(true, 0.6f, Dam, other.transform, 0, 400);
                }
                else
                {
                    Attacked(true, 0.6f, Dam, other.transform, 0, 400);
                }
            }
        }
        if (other.gameObject.CompareTag("Throwing") && !hitbool && CurrentHP > 0)
        {
            // Fixed roll from 80 to 119, independent of any stats.
            int Dam = Random.Range(80, 120);
            Attacked(true, 0.3f, Dam, other.transform, 0, 300);
        }
        if (other.gameObject.CompareTag("Weapon") && !hitbool && CurrentHP > 0)
        {
            // The roll is 0 to 99, and a critical happens when it is below DM.rCrit, so an rCrit
            // of 25 crits on 25 of the 100 rolls.
            int critRoll = Random.Range(0, 100);
            int Dam;
            if (critRoll >= DM.rCrit)
            {
                // Defense mitigation: with DEF 100 and PEN 0 the factor is 4100 / 5000 = 0.82, so
                // an rATK of 1000 gives 820, then scaled by 0.90 to 0.99 and floored.
                Dam = Mathf.FloorToInt(DM.rATK * ((4000f + DEF - DM.PEN) / (4000f + (DEF - DM.PEN) * 10f)) * (Random.Range(90, 100) * 0.01f));
                Attacked(false, 0.3f, Dam, other.transform, 0, 300);
            }
            else
            {
                // The critical damage doubles the already floored normal value, so it is always
                // even.
                Dam = 2 * Mathf.FloorToInt(DM.rATK * ((4000f + DEF - DM.PEN) / (4000f + (DEF - DM.PEN) * 10f)) * (Random.Range(90, 100) * 0.01f));
                audioS.PlayOneShot(CritSound, 1f);
                Attacked(true, 0.5f, Dam, other.transform, 0, 400);
            }
            // Every weapon hit, critical or not, calls Nuck(0, 250) on the player's Ch_Joystick.
            P0.GetComponent<Ch_Joystick>().Nuck(0, 250);
        }
    }
    private void Dead()
    {
        C0.ShakeType(1);
        // Untagging the collider is undone only by OnEnable, when the object is reused.
        Col.tag = "Untagged";
        myFSM.SendEvent("dead");
        audioS.PlayOneShot(crashsound, 1f);
        HPbar.alpha = 0f;
        StartCoroutine(CoinGen());
        GenItems();
    }
    private void GenItems()
    {
        // Each of the five drop slots rolls separately, so several items can drop at once. An
        // empty name skips its slot, a Droprate of 30 gives each slot 30 of 100 rolls, and 100 or
        // more drops every named slot.
        if (dropname1 != string.Empty && Random.Range(0, 100) < Droprate)
        {
            // Drops are instantiated fresh rather than pooled, and their sprite is set from the
            // slot name.
            GameObject item = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname1);
        }
        if (dropname2 != string.Empty && Random.Range(0, 100) < Droprate)
        {
            GameObject item = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname2);
        }
        if (dropname3 != string.Empty && Random.Range(0, 100) < Droprate)
        {
            GameObject item = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname3);
        }
        if (dropname4 != string.Empty && Random.Range(0, 100) < Droprate)
        {
            GameObject item = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname4);
        }
        if (dropname5 != string.Empty && Random.Range(0, 100) < Droprate)
        {
            GameObject item = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname5);
        }
    }
    private void FsmBool(string boolname, bool value)
    {
        myFSM.FsmVariables.GetFsmBool(boolname).Value = value;
    }
    private void XDis(Transform A, Transform B)
    {
        // Because both y values are zeroed, this is the absolute horizontal gap, stored in Dis for
        // FixedUpdate.
        Dis = Vector2.Distance(new Vector2(A.position.x, 0f), new Vector2(B.position.x, 0f));
    }
    private void YDis(Transform A, Transform B)
    {
        // Absolute vertical gap, stored in Ydis0.
        Ydis0 = Vector2.Distance(new Vector2(0f, A.position.y), new Vector2(0f, B.position.y));
    }
    private void FixedUpdate()
    {
        // AtkStart is true only when the player is within 10 units vertically and nearer than
        // AtkRange horizontally. In every other case it is written false on each physics step.
        YDis(P0.transform, myTransform);
        if (Ydis0 < 10f)
        {
            XDis(P0.transform, myTransform);
            if (Dis < AtkRange)
            {
                FsmBool("AtkStart", true);
            }
            else
            {
                FsmBool("AtkStart", false);
            }
        }
        else
        {
            FsmBool("AtkStart", false);
        }
        if (hitbool)
        {
            // localTime starts at 1 and drops 0.1 per physics step, so the hit flash and
            // invulnerability last about ten fixed steps.
            localTime -= 0.1f;
            if (localTime <= 0f)
            {
                HitEffect.SetActive(false);
                hitbool = false;
            }
        }
    }
}
