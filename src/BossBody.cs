/*
 * Runs a boss enemy. On wake it builds its floating damage-text HUD, links the boss HP slider and
 * creates three coin pools; on start it queues its intro camera target and plays the cinematic.
 * Hits arrive through trigger callbacks, which turn the hitting object's tag and the player stats
 * in DataManager into a damage value and pass it to Attacked. Attacked applies the element
 * multiplier, updates the bar and knockback, and calls Dead when HP reaches zero. Dead switches
 * the cinematic, signals the PlayMaker FSM and spawns coins and drops. hitbool and localTime,
 * counted down in FixedUpdate, open a short window in which new hits are ignored.
 */
using UnityEngine;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;

public class BossBody : MonoBehaviour 
{

	/// <summary>
	/// Defender element for the multiplier table in Attacked: 1 wood, 2 earth, 3 water, 4 fire; any
	/// other value takes normal damage from everything.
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
	public int Money;
	public GameObject ITEM;
	public string dropname1;
	public string dropname2;
	public string dropname3;
	public string dropname4;
	public string dropname5;
	/// <summary>
	/// Percent chance, checked separately for each drop name; 100 makes every named drop appear.
	/// </summary>
	public int Droprate;
	private GameObject M_hud;
	private HUDText mText;
	private HUDText mText2;
	public AudioClip Sword ;
	public AudioClip Huhsound;
	public AudioClip AttackedSound ;
	public AudioClip GoreSound ;
	public AudioClip CritSound;
	public int EnemyHP ;
	public int ATK ;
	public int DEF ;
	public int CurrentHP ;
	public int AtkMovePow ; 
	public GameObject MWP;
	public GameObject Col;
	public PlayMakerFSM myFSM;
	private DataManager DM ;
	private bool hitbool ;
	private float localTime ;
	private WaitForSeconds GG;
	private UISlider HPbar ;
	private Transform myTransform ;
	private Rigidbody2D myRigid2d ;
	private Vector3 Up3pos ;
	private AudioSource audioS;
	private Vector3 Y180 ;
	/// <summary>
	/// Facing is encoded in localScale.z: Z1 sets it to -1 and pos1 to +1, and AtkMove and the
	/// knockback code read it back.
	/// </summary>
	private Vector3 Z1 ;
	private Vector3 pos1 ;
	private int CN0;
	public GameObject FrozenEffect ;
	public GameObject HitEffect ;
	private Ch_Joystick C0;
	/// <summary>
	/// Saved in Awake because Dead untags the collider; OnEnable restores this tag so a re-enabled
	/// boss can be hit again.
	/// </summary>
	private string OriginalTag;
	private GameObject HPUI;
	public string BossName;
	public CinematicTarget CineTarget;
	public CinematicTarget CineTarget2;
	// Use this for initialization
	
	void Awake()
	{
		// Awake runs before OnEnable, so M_hud and HPUI exist when OnEnable shows them. The HP
		// panel is activated only long enough to read its children and is hidden again at the end.
		GameObject uiRoot = GameObject.Find("UI Root");
		M_hud = NGUITools.AddChild(uiRoot, HUD);
		M_hud.AddComponent<UIFollowTarget>().target = this.transform.FindChild("HUDPosition");
		mText = M_hud.GetComponentInChildren<HUDText>();
		mText2 = M_hud.transform.FindChild("HUD_M2").GetComponent<HUDText>();
		HPUI = GameObject.Find("BossUI").transform.FindChild("BossHP").gameObject;
		HPUI.SetActive(true);
		HPUI.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Localization.Get(BossName);
		HPbar = HPUI.GetComponent<UISlider>();
		OriginalTag = Col.tag;
		// Three pools of 10 each, one per coin value, filled by CoinGen.
		Coin1 = EZObjectPools.EZObjectPool.CreateObjectPool (C1, "Coins", 10, true,true,true);
		Coin10 = EZObjectPools.EZObjectPool.CreateObjectPool (C10, "Coins10", 10, true,true,true);
		Coin100 = EZObjectPools.EZObjectPool.CreateObjectPool (C100, "Coins100", 10, true,true,true);
		HPUI.SetActive(false);
	}
	
	void Start () 
	{
		// Queues the intro camera target and starts the cinematic, during which BlurOnOff leaves
		// the blur untouched.
		GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Add(CineTarget);
		GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().Play();
	}
	void OnDisable()
	{
		FrozenEffect.SetActive(false);
		if(M_hud != null)
		{
			M_hud.SetActive(false);
		}
	}
	void OnEnable () 
	{
		// Random.Range with ints returns 0 to 9, so z lands on one of 0, 0.7, ..., 6.3.
		this.transform.position = new Vector3(transform.position.x, transform.position.y,Random.Range(0,10) * 0.7f);
		Col.tag = OriginalTag;
		M_hud.SetActive(true);
		HPUI.SetActive(true);
		myTransform =transform;
		myRigid2d = gameObject.GetComponent<Rigidbody2D>();
		audioS = gameObject.GetComponent<AudioSource> ();
		Up3pos = new Vector3 (0.0f, 6.0f, 0.0f);
		Y180 = new Vector3 (0.0f, -180.0f, 0.0f);
		Z1 = new Vector3 (transform.localScale.x, transform.localScale.y, -1.0f);
		pos1 = new Vector3 (transform.localScale.x, transform.localScale.y, 1.0f);
		// Hands the boss's attack value to its weapon's Enemys component.
		MWP.GetComponent<Enemys>().Damage0 = ATK;
		
		P0 =  GameObject.Find("Player");
		C0 = P0.GetComponent<Ch_Joystick>();
		CurrentHP = EnemyHP;
		HPbar.alpha = 1.0f;
		HPbar.value = 1.0f;
		DM = GameObject.Find("IORoot").GetComponent<DataManager>() ;
		GG = new WaitForSeconds(0.05f);
		// Coin total is Money times 1.1 to 1.4, floored: Money 100 with a roll of 3 gives 130.
		CN0 = Mathf.FloorToInt(Money*(1+Random.Range(1,5)*0.1f));
	}
	void SwordSound()
	{
		audioS.PlayOneShot (Sword, 1.0f);
		audioS.PlayOneShot (Huhsound ,1.0f);
	}
	/// <summary>
	/// With z below 0 the boss lunges right, otherwise left.
	/// </summary>
	void AtkMove()
	{
		
		if(myTransform.localScale.z < 0)
		{
			myRigid2d.AddForce(Vector2.right * AtkMovePow );
		}
		else
		{
			myRigid2d.AddForce (Vector2.right * (-AtkMovePow));
		}
	}
	/// <summary>
	/// Greedy breakdown into 100, 10 and 1 coins, one spawn every 0.05 s: 137 yields one 100, three
	/// 10s and seven 1s, eleven coins in all.
	/// </summary>
	IEnumerator CoinGen()
	{
		int CN = CN0;
		while(CN > 0)
		{
			if(CN>=100)
			{
				CN -=100;
				Coin100.TryGetNextObject(myTransform.position+Up3pos, Quaternion.identity);	
			}
			else if(CN>=10)
			{
				CN -=10;
				Coin10.TryGetNextObject(myTransform.position+Up3pos, Quaternion.identity);	
			}
			else
			{
				CN--;
				Coin1.TryGetNextObject(myTransform.position+Up3pos, Quaternion.identity);
			}
			yield return GG;
		}
	}
	
	
	/// <summary>
	/// Does not check CurrentHP itself; the trigger callers only call it while HP is above zero and
	/// hitbool is false.
	/// </summary>
	public void Attacked(bool Cri, float CriVol,int Dam,Transform other, int UpPow, int BackPow, int AtkElType )
	{
		HitEffect.SetActive(false);
		HitEffect.SetActive(true);
		audioS.PlayOneShot (AttackedSound, 1.0f); 
		audioS.PlayOneShot(CritSound, CriVol);
		// Starts the hit-immunity window: FixedUpdate removes 0.1 per step, so 1.2 lasts about 12
		// steps.
		hitbool = true;
		localTime = 1.2f;
		float ElementVol = 0;
		// Multiplier by defender versus attack element: same element 0.5, a favoured pairing 2.0,
		// a resisted one 0.3, the rest 1.0. For example, a fire attack (4) on an earth boss (2)
		// doubles the damage.
		if(ElementType.Equals(1)) // wood
		{
			if(AtkElType.Equals(1)) // wood
			{
				ElementVol = 0.5f;
			}
			else if(AtkElType.Equals(2)) // Earth
			{
				ElementVol = 1.0f;
			}
			else if(AtkElType.Equals(3)) // Water
			{
				ElementVol = 2.0f;
			}
			else if(AtkElType.Equals(4)) // Fire
			{
				ElementVol = 0.3f;
			}
			else
			{
				ElementVol = 1.0f;
			}
		}
		else if(ElementType.Equals(2)) // Earth
		{
			if(AtkElType.Equals(1)) // wood
			{
				ElementVol = 1.0f;
			}
			else if(AtkElType.Equals(2)) // Earth
			{
				ElementVol = 0.5f;
			}
			else if(AtkElType.Equals(3)) // Water
			{
				ElementVol = 0.3f;
			}
			else if(AtkElType.Equals(4)) // Fire
			{
				ElementVol = 2.0f;
			}
			else
			{
				ElementVol = 1.0f;
			}
		}
		else if(ElementType.Equals(3)) // Water
		{
			if(AtkElType.Equals(1)) // wood
			{
				ElementVol = 0.3f;
			}
			else if(AtkElType.Equals(2)) // Earth
			{
				ElementVol = 2.0f;
			}
			else if(AtkElType.Equals(3)) // Water
			{
				ElementVol = 0.5f;
			}
			else if(AtkElType.Equals(4)) // Fire
			{
				ElementVol = 1.0f;
			}
			else
			{
				ElementVol = 1.0f;
			}
		}
		else if(ElementType.Equals(4)) // Fire
		{
			if(AtkElType.Equals(1)) // wood
			{
				ElementVol = 2.0f;
			}
			else if(AtkElType.Equals(2)) // Earth
			{
				ElementVol = 0.3f;
			}
			else if(AtkElType.Equals(3)) // Water
			{
				ElementVol = 1.0f;
			}
			else if(AtkElType.Equals(4)) // Fire
			{
				ElementVol = 0.5f;
			}
			else
			{
				ElementVol = 1.0f;
			}
		}
		else
		{
			ElementVol = 1.0f;
		}
		// Floored after the multiplier: 157 at 0.3 gives 47.
		int Damage = Mathf.FloorToInt(Dam * ElementVol);
		CurrentHP -= Damage;
		if(Cri)
		{
			mText.Add(Damage.ToString(), Color.white, 0.000f);
			C0.ShakeType(2);
		}
		else
		{
			C0.ShakeType(1);
			mText2.Add(Damage.ToString(), Color.white, 0.000f);
		}
		HPbar.value = (float)CurrentHP/ (float)EnemyHP;
		if(CurrentHP <= 0)
		{
			Dead();
		}
		// Knockback runs even on the killing hit, since the HP check above does not return.
		if(BackPow != 0)
		{
			myRigid2d.velocity = new Vector2(0, 0);
			// Random.Range(1,5) returns 1 to 4, so force is 125% to 200% of BackPow: 400 with a
			// roll of 2 gives 600. Velocity is zeroed first so the push starts from rest.
			float pow = BackPow + BackPow * 0.25f * Random.Range(1,5);
			myRigid2d.AddForce(Vector3.up* UpPow);
			// A boss at or left of the attacker is pushed left and, if facing +1, flipped to -1,
			// which turns it toward the attacker; the mirror case flips it back to +1.
			if(myTransform.position.x-other.transform.position.x <= 0)
			{
				if(myTransform.localScale.z == 1)
				{
					myRigid2d.AddForce (Vector3.left * pow);
					myTransform.localEulerAngles = Y180;
					myTransform.localScale = Z1;
				}
				else
				{
					myRigid2d.AddForce (Vector3.left * pow);
				}
			}
			else 
			{
				if(myTransform.localScale.z == -1)
				{
					myRigid2d.AddForce (Vector3.right * pow);
					myTransform.localEulerAngles = Vector3.zero;
					myTransform.localScale = pos1;
				}
				else
				{
					myRigid2d.AddForce (Vector3.right * pow);
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Each later check also needs !hitbool and HP above 0, and Attacked sets hitbool at once,
		// so at most one branch applies per trigger.
		if(other.gameObject.CompareTag ("minibomb") && !hitbool && CurrentHP>0 ) // mini bomb attacked
		{
			// Dexterity factor is 1 + rDEX(1 + 0.005 rDEX)/100, so rDEX 20 gives 1.22. The int
			// Random.Range adds 0.90 to 1.09 variance.
			float DAM0 = other.GetComponentInParent<ThrowBomb>().Dam * (1+DM.rDEX * (1 +DM.rDEX* 0.005f)*0.01f)*Random.Range(90,110)*0.01f ;
			Attacked(true, 0.5f, Mathf.FloorToInt(DAM0), other.transform, 0, 400, 1);
		}
		if(other.gameObject.CompareTag ("Magic")  && !hitbool && CurrentHP>0 ) // magic attacked
		{
			// Magic comes from a MagicUrn; without one the parent is read as a PetFire, which
			// knocks back only 30.
			if(other.GetComponentInParent<MagicUrn>() != null)
			{
				int Dam = Mathf.FloorToInt(other.GetComponentInParent<MagicUrn>().Dam*(1+DM.rDEX * (1 +DM.rDEX* 0.005f)*0.01f)*Random.Range(90,110)*0.01f);
				int ELType = other.GetComponentInParent<MagicUrn>().Type;
				if(ELType.Equals(0))
				{
					Attacked(true, 0.6f, Dam, other.transform, 0, 400, 0);
				}
				else if(ELType.Equals(1))
				{
					Attacked(true, 0.6f, Dam, other.transform, 0, 400,1);
				}
				else if(ELType.Equals(2))
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0, 400,2);
				}
				else if(ELType.Equals(3))
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0, 400,3);
					// Water magic restarts the frozen effect and sends "Attacked" to the FSM only
					// if the boss survived the hit.
					FrozenEffect.SetActive(false);
					FrozenEffect.SetActive(true);
					if(CurrentHP >0)
					{
						myFSM.SendEvent("Attacked");
					}
				}
				else if(ELType.Equals(4))
				{
					// Only MagicUrn fire adds an upward force of 1000.
					Attacked(true, 0.6f, Dam,  other.transform, 1000, 400,4);
				}
				else
				{
					Attacked(true, 0.6f, Dam, other.transform, 0, 400,0);
				}
			}
			else
			{
				int Dam = Mathf.FloorToInt(other.GetComponentInParent<PetFire>().Dam*(1+DM.rDEX * (1 +DM.rDEX* 0.005f)*0.01f)*Random.Range(90,110)*0.01f);
				int ELType = other.GetComponentInParent<PetFire>().Type;
				if(ELType.Equals(0))
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0, 30,0);
				}
				else if(ELType.Equals(1))
				{
					Attacked(true, 0.6f, Dam, other.transform, 0, 30,1);
				}
				else if(ELType.Equals(2))
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0, 30,2);
				}
				else if(ELType.Equals(3))
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0,30,3);
					FrozenEffect.SetActive(false);
					FrozenEffect.SetActive(true);
					if(CurrentHP >0)
					{
						myFSM.SendEvent("Attacked");
					}
				}
				else if(ELType.Equals(4))
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0, 30,4);
				}
				else
				{
					Attacked(true, 0.6f, Dam,  other.transform, 0, 30,0);
				}
			}
		}
		if(other.gameObject.CompareTag ("Throwing") && !hitbool && CurrentHP>0) // Dagger attacked
		{
			// Thrown daggers roll a base of 80 to 119 before the dexterity factor.
			int DAM0 = Mathf.FloorToInt(Random.Range(80,120) * (1+DM.rDEX * (1 +DM.rDEX* 0.005f)*0.01f)) ;
			Attacked(true, 0.3f, DAM0, other.transform, 0, 300,0);
		}
		if(other.gameObject.CompareTag ("Weapon")  && !hitbool && CurrentHP>0) // Weapon attacked
		{
			
			// CritRand is 0 to 99, so rCrit is a crit chance in percent; rCrit 25 crits on 0 to
			// 24.
			int CritRand = Random.Range(0, 100);
			int Damage0 ;
			if(CritRand >= DM.rCrit)
			{
				// Armor curve with d = DEF - PEN: (4000 + d) / (4000 + 10d). d = 0 keeps full
				// attack and d = 400 gives 4400 / 8000 = 0.55, then 0.90 to 0.99 variance.
				Damage0 = Mathf.FloorToInt( DM.rATK * ((4000f + DEF -DM.PEN) / ( 4000f + ( DEF -DM.PEN)*10f)) * (Random.Range(90,100)*0.01f));
				Attacked(false, 0.3f,Damage0, other.transform, 0, 0,DM.CurrentElement);
			}
			else
			{
				// A crit doubles the already floored value, so it is always even.
				Damage0 = 2 * Mathf.FloorToInt( DM.rATK * ((4000f + DEF -DM.PEN) / ( 4000f + ( DEF -DM.PEN)*10f)) * (Random.Range(90,100)*0.01f));
				audioS.PlayOneShot (CritSound, 1.0f);
				Attacked(true, 0.5f,Damage0, other.transform, 0, 0,DM.CurrentElement);
			}
		}
	}
	/// <summary>
	/// Dead clears the cinematic queue and plays CineTarget2. It untags the collider so nothing
	/// else registers as a hit, then hands off to the FSM, the pop-up and the drops.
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
		HPbar.alpha = 0.0f;
		StartCoroutine(CoinGen());
		GenItems();
	}
	
	/// <summary>
	/// Each drop name that isn't empty is rolled on its own, so with Droprate 30 each slot has a
	/// 30% chance and several items can spawn.
	/// </summary>
	void GenItems()
	{
		if(dropname1 != string.Empty)
		{
			if(Random.Range(0,100)< Droprate)
			{
				GameObject NITEM = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
				NITEM.GetComponent<GetEquipment>().sprite.SetSprite(dropname1);
			}
		}
		if(dropname2 != string.Empty)
		{
			if(Random.Range(0,100)< Droprate)
			{
				GameObject NITEM = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
				NITEM.GetComponent<GetEquipment>().sprite.SetSprite(dropname2);
			}
		}
		if(dropname3 != string.Empty)
		{
			if(Random.Range(0,100)< Droprate)
			{
				GameObject NITEM = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
				NITEM.GetComponent<GetEquipment>().sprite.SetSprite(dropname3);
			}
		}
		if(dropname4 != string.Empty)
		{
			if(Random.Range(0,100)< Droprate)
			{
				GameObject NITEM = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
				NITEM.GetComponent<GetEquipment>().sprite.SetSprite(dropname4);
			}
		}
		if(dropname5 != string.Empty)
		{
			if(Random.Range(0,100)< Droprate)
			{
				GameObject NITEM = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
				NITEM.GetComponent<GetEquipment>().sprite.SetSprite(dropname5);
			}
		}
	}
	
	/// <summary>
	/// Counts down the window set in Attacked; once it reaches zero, triggers are accepted again.
	/// </summary>
	void FixedUpdate () 
	{
		if(hitbool)
		{
			localTime -= 0.1f;
			if(localTime <= 0)
			{
				hitbool = false;
			}
		}
	}
}
