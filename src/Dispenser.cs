using System.Collections;
using EZObjectPools;
using UnityEngine;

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
    public Dispenser()
    {
    }
    private void Awake()
    {
        // The damage must be written into the prefab before the pool clones it. Pooled copies made
        // afterwards would not see a later change.
        this.ShootObject.GetComponent<ShootObject>().Damage = this.Damgae;
        this.ObjectPool = EZObjectPool.CreateObjectPool(this.ShootObject, this.ShootObject.name, this.PoolSize, true, true, true);
        // The HUD is parented under HUDRoot rather than this enemy. That is why OnDisable hides it
        // by hand, and the null check covers teardown order.
        this.M_hud = NGUITools.AddChild(HUDRoot.go, this.HUD);
        this.mText = this.M_hud.GetComponentInChildren<HUDText>();
        this.mText2 = this.M_hud.transform.FindChild("HUD_M2").GetComponent<HUDText>();
        this.M_hud.AddComponent<UIFollowTarget>().target = base.transform.FindChild("HUDPosition");
        this.HPbar = this.M_hud.transform.FindChild("HP_M").GetComponent<UISlider>();
        this.M_hud.SetActive(false);
        // The tag is captured once in Awake, before Dead ever changes it, so it always records the
        // editor value.
        this.OriginalTag = this.Col.tag;
        this.Coin1 = EZObjectPool.CreateObjectPool(this.C1, "Coins", 10, true, true, true);
        this.Coin10 = EZObjectPool.CreateObjectPool(this.C10, "Coins10", 10, true, true, true);
        this.Coin100 = EZObjectPool.CreateObjectPool(this.C100, "Coins100", 10, true, true, true);
    }
    private void OnDisable()
    {
        if (this.M_hud != null)
        {
            this.M_hud.SetActive(false);
        }
    }
    private void OnEnable()
    {
        // Dead untags Col, so it gets its original tag back here before this object can be hit
        // again.
        this.Col.tag = this.OriginalTag;
        this.M_hud.SetActive(true);
        this.myTransform = base.transform;
        this.audioS = base.gameObject.GetComponent<AudioSource>();
        this.Up3pos = new Vector3(0f, 3f, 0f);
        this.P0 = GameObject.Find("Player");
        this.C0 = this.P0.GetComponent<Ch_Joystick>();
        // HP, the bar and the tag are reset on every enable, so a pooled or reactivated enemy
        // starts fresh.
        this.CurrentHP = this.EnemyHP;
        this.HPbar.alpha = 1f;
        this.HPbar.value = 1f;
        this.DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        this.GG = new WaitForSeconds(0.05f);
        // Each enable sets the coin payout to Money times 1.1 to 1.4, floored, because the upper
        // bound of Range is exclusive. For example, Money 250 with a roll of 3 gives floor(325) =
        // 325.
        this.CN0 = Mathf.FloorToInt((float)this.Money * (1f + (float)UnityEngine.Random.Range(1, 5) * 0.1f));
    }
    private void SwordSound()
    {
        this.audioS.PlayOneShot(this.Sword, 1f);
    }
    /// <summary>
    /// The payout is split greedily into the largest denominations first, one coin every 0.05 s.
    /// For example, 325 drops three 100s, two 10s and then five 1s. A CN0 of zero or less drops
    /// nothing.
    /// </summary>
    private IEnumerator CoinGen()
    {
        int CN = this.CN0;
        while (CN > 0)
        {
            if (CN >= 100)
            {
                CN -= 100;
                this.Coin100.TryGetNextObject(this.myTransform.position + this.Up3pos, Quaternion.identity);
            }
            else if (CN >= 10)
            {
                CN -= 10;
                this.Coin10.TryGetNextObject(this.myTransform.position + this.Up3pos, Quaternion.identity);
            }
            else
            {
                CN--;
                this.Coin1.TryGetNextObject(this.myTransform.position + this.Up3pos, Quaternion.identity);
            }
            yield return this.GG;
        }
        yield break;
    }
    private void Dispense()
    {
        base.GetComponent<AudioSource>().PlayOneShot(this.fxSound, this.volume);
        this.ObjectPool.TryGetNextObject(this.DispensePoint.position, this.DispensePoint.rotation);
    }
    public void Attacked(bool Cri, float CriVol, int Dam, Transform other, int UpPow, int BackPow)
    {
        this.audioS.PlayOneShot(this.CritSound, CriVol);
        // hitbool and localTime make a brief invulnerability window. FixedUpdate counts localTime
        // down by 0.1 per step, so 1.0 lasts about 10 physics steps. Every trigger branch requires
        // hitbool to be false.
        this.hitbool = true;
        this.HitEffect.SetActive(true);
        this.localTime = 1f;
        this.CurrentHP -= Dam;
        if (Cri)
        {
            this.mText.Add(Dam.ToString(), Color.white, 0f);
            this.C0.ShakeType(2);
        }
        else
        {
            this.mText2.Add(Dam.ToString(), Color.white, 0f);
            this.C0.ShakeType(1);
        }
        // CurrentHP can go below zero, which makes this ratio negative. Dead runs only once,
        // because every trigger branch requires CurrentHP > 0.
        this.HPbar.value = (float)this.CurrentHP / (float)this.EnemyHP;
        if (this.CurrentHP <= 0)
        {
            this.Dead();
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("minibomb") && !this.hitbool && this.CurrentHP > 0)
        {
            // The damage is scaled by a random 0.90 to 1.09 and floored. For example, a Dam of 100
            // gives 90 to 109.
            int num = Mathf.FloorToInt((float)other.GetComponentInParent<ThrowBomb>().Dam * (float)UnityEngine.Random.Range(90, 110) * 0.01f);
            this.Attacked(true, 0.5f, num, other.transform, 0, 400);
        }
        if (other.gameObject.CompareTag("Magic") && !this.hitbool && this.CurrentHP > 0)
        {
            // When there is no MagicUrn in the parents, the collider is assumed to belong to a
            // PetFire.
            if (other.GetComponentInParent<MagicUrn>() != null)
            {
                int num2 = Mathf.FloorToInt((float)other.GetComponentInParent<MagicUrn>().Dam * (float)UnityEngine.Random.Range(90, 110) * 0.01f);
                if (other.GetComponentInParent<MagicUrn>().Type == 4)
                {
                    this.Attacked(true, 0.6f, num2, other.transform, 1000, 400);
                }
                else if (other.GetComponentInParent<MagicUrn>().Type == 3)
                {
                    this.Attacked(true, 0.6f, num2, other.transform, 0, 400);
                }
                else
                {
                    this.Attacked(true, 0.6f, num2, other.transform, 0, 400);
                }
            }
            else
            {
                int num3 = Mathf.FloorToInt((float)other.GetComponentInParent<PetFire>().Dam * (float)UnityEngine.Random.Range(90, 110) * 0.01f);
                if (other.GetComponentInParent<PetFire>().Type == 4)
                {
                    this.Attacked(true, 0.6f, num3, other.transform, 1000, 400);
                }
                else if (other.GetComponentInParent<PetFire>().Type == 3)
                {
                    this.Attacked(true, 0.6f, num3, other.transform, 0, 400);
                }
                else
                {
                    this.Attacked(true, 0.6f, num3, other.transform, 0, 400);
                }
            }
        }
        if (other.gameObject.CompareTag("Throwing") && !this.hitbool && this.CurrentHP > 0)
        {
            // Thrown hits ignore all stats and deal a flat 80 to 119.
            int num4 = UnityEngine.Random.Range(80, 120);
            this.Attacked(true, 0.3f, num4, other.transform, 0, 300);
        }
        if (other.gameObject.CompareTag("Weapon") && !this.hitbool && this.CurrentHP > 0)
        {
            int critRoll = UnityEngine.Random.Range(0, 100);
            int num5;
            // rCrit works as a percentage. A roll from 0 to 99 that falls below rCrit is a crit,
            // so an rCrit of 0 never crits and 100 always does.
            if (critRoll >= this.DM.rCrit)
            {
                // Damage scales rATK by (4000 + d) / (4000 + 10d), where d = DEF - PEN. With d = 0
                // the factor is 1, and with d = 400 it is 4400/8000 = 0.55. A negative d pushes
                // the factor above 1 and makes it grow fast as d approaches -400. The last factor
                // is a random 0.90 to 0.99, since the upper bound of the int Range is exclusive.
                num5 = Mathf.FloorToInt(this.DM.rATK * ((4000f + this.DEF - this.DM.PEN) / (4000f + (this.DEF - this.DM.PEN) * 10f)) * ((float)UnityEngine.Random.Range(90, 100) * 0.01f));
                this.Attacked(false, 0.3f, num5, other.transform, 0, 300);
            }
            else
            {
                // A critical hit doubles the value after flooring, so critical damage is always
                // even. With rATK 100, d 0 and a roll of 95, the result is 2 * 95 = 190.
                num5 = 2 * Mathf.FloorToInt(this.DM.rATK * ((4000f + this.DEF - this.DM.PEN) / (4000f + (this.DEF - this.DM.PEN) * 10f)) * ((float)UnityEngine.Random.Range(90, 100) * 0.01f));
                this.audioS.PlayOneShot(this.CritSound, 1f);
                this.Attacked(true, 0.5f, num5, other.transform, 0, 400);
            }
            this.P0.GetComponent<Ch_Joystick>().Nuck(0, 250);
        }
    }
    private void Dead()
    {
        this.C0.ShakeType(1);
        this.Col.tag = "Untagged";
        this.myFSM.SendEvent("dead");
        this.audioS.PlayOneShot(this.crashsound, 1f);
        this.HPbar.alpha = 0f;
        base.StartCoroutine(this.CoinGen());
        this.GenItems();
    }
    private void GenItems()
    {
        // Droprate is a percent chance rolled separately for each item name, so several items can
        // drop from one kill. A Droprate of 0 never drops anything, and 100 or more always drops.
        if (this.dropname1 != string.Empty && UnityEngine.Random.Range(0, 100) < this.Droprate)
        {
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, this.myTransform.position + this.Up3pos, Quaternion.identity);
            gameObject.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname1);
        }
        if (this.dropname2 != string.Empty && UnityEngine.Random.Range(0, 100) < this.Droprate)
        {
            GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, this.myTransform.position + this.Up3pos, Quaternion.identity);
            gameObject2.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname2);
        }
        if (this.dropname3 != string.Empty && UnityEngine.Random.Range(0, 100) < this.Droprate)
        {
            GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, this.myTransform.position + this.Up3pos, Quaternion.identity);
            gameObject3.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname3);
        }
        if (this.dropname4 != string.Empty && UnityEngine.Random.Range(0, 100) < this.Droprate)
        {
            GameObject gameObject4 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, this.myTransform.position + this.Up3pos, Quaternion.identity);
            gameObject4.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname4);
        }
        if (this.dropname5 != string.Empty && UnityEngine.Random.Range(0, 100) < this.Droprate)
        {
            GameObject gameObject5 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, this.myTransform.position + this.Up3pos, Quaternion.identity);
            gameObject5.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname5);
        }
    }
    private void FsmBool(string boolname, bool value)
    {
        this.myFSM.FsmVariables.GetFsmBool(boolname).Value = value;
    }
    private void XDis(Transform A, Transform B)
    {
        this.Dis = Vector2.Distance(new Vector2(A.position.x, 0f), new Vector2(B.position.x, 0f));
    }
    private void YDis(Transform A, Transform B)
    {
        this.Ydis0 = Vector2.Distance(new Vector2(0f, A.position.y), new Vector2(0f, B.position.y));
    }
    /// <summary>
    /// The attack flag is set only when the player is within 10 units vertically and closer than
    /// AtkRange horizontally.
    /// </summary>
    private void FixedUpdate()
    {
        this.YDis(this.P0.transform, this.myTransform);
        if (this.Ydis0 < 10f)
        {
            this.XDis(this.P0.transform, this.myTransform);
            if (this.Dis < this.AtkRange)
            {
                this.FsmBool("AtkStart", true);
            }
            else
            {
                this.FsmBool("AtkStart", false);
            }
        }
        else
        {
            this.FsmBool("AtkStart", false);
        }
        if (this.hitbool)
        {
            this.localTime -= 0.1f;
            if (this.localTime <= 0f)
            {
                this.HitEffect.SetActive(false);
                this.hitbool = false;
            }
        }
    }
}
