/*
 * Keeps the player's state in one object that survives scene loads: settings, consumable counts,
 * item ownership flags, equipped item names and base stats. EqStatus looks up the five equipped
 * items in the itemdata table, sums their columns into the i-stats, and derives the r-stats,
 * penetration and damage reduction from base plus item values. FixedUpdate clamps current HP and
 * SP to their maxima, mirrors HP into a PlayMaker global and records the HP and SP fractions.
 * EqStatus later uses those fractions to rescale current values after a stat change. HPregen is a
 * coroutine that heals over ten one-second ticks and reports each gain to the HUD.
 */
using UnityEngine;
using System.Collections;
using HutongGames.PlayMaker;
using GoogleFu;

public class DataManager : MonoBehaviour
{
	
	public int CurrentElement; //속성

	public int Day;

	public float ControllerSize;//패드사이즈

	public bool isGPad;

	public int MapOpen;
	public string NextScene;
	public bool bgmBool;
	public bool fxBool;
	public int Pos;//플레이어위치
	public int CurrentHP;//현재HP
	public int CurrentSP;
	/// <summary>
	/// Fraction of max HP/SP that is current; FixedUpdate writes these every physics step and
	/// EqStatus multiplies the new maxima by them, so a player at 50% HP stays at 50% after
	/// re-equipping.
	/// </summary>
	public float HPF;
	public float SPF;
	public int PetN;
	public int Atksp;

	public int Gold;
	public string CurrentItem;									//현제 장비중인 무기쉴드아머 이름

	//보유포션숫자
	public int P1N,P2N,P3N,P4N;
	//보유폭탄숫자
	public int Bomb1N,Bomb2N,EleBomN,IceBomN,LanBomN,FirBomN;
	//보유투척무기숫자
	public int ThrowN;

	//플레이어스텟
	public int STR, VIT, DEX;

	//아이템스텟
	public int iATK,iDEF;
	public int iSTR,iVIT,iDEX;
	public int iHP,iSP,iCrit;
	public int iATKp,iDEFp;

	//실제스텟
	public int rATK, rDEF;
	public int rSTR,rVIT,rDEX;
	public int rHP,rSP,rCrit;
	//무시방
	public float PEN, DR;
	
	//쉴드방어력
	public int SDDef;
	
	public string lang;

	///////////////////////장비
	public string Weapon, Shield, Helmet, Armor, Boots;

	///////////////////// 보유 펫
	
	public bool Pet1, Pet2, Pet3, Pet4, Pet5;
	
	///////////////////// 보유 아이템
	
	//Axe
	public bool Axe1,Axe2,Axe3,Axe4,Axe5,Axe6,Axe7,Axe8;
	//Dagger
	public bool Dagger1,Dagger2,Dagger3,Dagger4,Dagger5,Dagger6,Dagger7,Dagger8;
	//Mace
	public bool Mace1,Mace2,Mace3,Mace4,Mace5,Mace6,Mace7,Mace8;
	//Spear
	public bool Spear1,Spear2,Spear3,Spear4,Spear5,Spear6,Spear7,Spear8;
	//Sword
	public bool Sword1,Sword2,Sword3,Sword4,Sword5,Sword6,Sword7,Sword8;
	//Shield
	public bool Shield1,Shield2,Shield3,Shield4,Shield5,Shield6,Shield7,Shield8,Shield9,Shield10;
	//Armor
	public bool Armor1,Armor2,Armor3,Armor4,Armor5,Armor6,Armor7,Armor8,Armor9;
	//Boots
	public bool Boot1,Boot2,Boot3,Boot4,Boot5,Boot6,Boot7,Boot8;
	//Helmet
	public bool Helmet0,Helmet1,Helmet2,Helmet3,Helmet4,Helmet5,Helmet6,Helmet7,Helmet8,Helmet9,Helmet10,Helmet11;
	
	private itemdata _itemstats;
	/// <summary>
	/// Shared across instances; each new DataManager takes the next value as its index, and only
	/// the one with index 0 is kept.
	/// </summary>
	private static int COUNT=0;
	private int index;
	
	private WaitForSeconds GG;
	
	//HUD의 RECOVERY 사용
	private PlayerRecovery HealHUD;

	void Awake()
	{
		// Falls back to full size when the serialized value is unset or negative; Start may lower
		// it to 0.7 on iPad.
		if( ControllerSize <= 0) 		ControllerSize = 1f;
		index = COUNT;
		COUNT++;
		
		if(index !=0){
			Destroy(this.gameObject);
		}
	
		DontDestroyOnLoad(this.gameObject);
	}
	
	void Start ()
	{
		if(SystemInfo.deviceModel.Contains("iPad"))		ControllerSize = 0.7f;
		
		// Starting gear is always owned, whatever the saved flags say.
		Armor1 = true;
		Boot1 = true;
		Shield1 = true;
		Sword1 = true;
		Helmet0 = true;
		
		EqStatus();

		string lang_ = Application.systemLanguage.ToString();
		
		// With no stored language, one is chosen from the system language, defaulting to english;
		// either way Localization gets the value.
		if(lang == string.Empty)
		{
			if(lang_ == "Korean"){
				lang="korean";
			}
			else if(lang_ == "Japanese"){
				lang="japanese";
			}
			else{
				lang = "english";
			}
			Localization.language = lang;
		}
		else{
			Localization.language = lang;
		}
		
		//유저의 체력은 300이 최저값

		if(rHP < 300)			
		{
			rHP = 300;
			rSP = 100;
		}
		
		// Start begins at full HP and SP, overriding the values EqStatus derived from HPF and SPF.
		CurrentHP = rHP;
		CurrentSP = rSP;

		GG = new WaitForSeconds(1f);
	
	}
	void OnEnable()
	{
		//장비상태파악
		EqStatus();
	}
	/// <summary>
	/// Clearing COUNT lets the next DataManager that wakes take index 0 and survive, after this one
	/// is destroyed and the Title scene loads.
	/// </summary>
	public void Reset()
	{
			COUNT = 0;
			Destroy(this.gameObject);
			Application.LoadLevel("Title");
	}
	
	public void ResetControl()
	{
	}
	
	public void EqStatus()
	{
		_itemstats = itemdata.Instance;
		
		// Stats are recomputed only when a helmet name is set and the item table exists; each
		// equipped name must be a row whose columns parse as integers.
		if(Helmet != string.Empty && _itemstats !=null)
		{
				iATK = int.Parse(_itemstats.GetRow(Helmet)._atk) + int.Parse(_itemstats.GetRow(Armor)._atk) + int.Parse(_itemstats.GetRow(Boots)._atk) + int.Parse(_itemstats.GetRow(Weapon)._atk) + int.Parse(_itemstats.GetRow(Shield)._atk);
				iDEF = int.Parse(_itemstats.GetRow(Helmet)._def) + int.Parse(_itemstats.GetRow(Armor)._def) + int.Parse(_itemstats.GetRow(Boots)._def) + int.Parse(_itemstats.GetRow(Weapon)._def) + int.Parse(_itemstats.GetRow(Shield)._def);
				iSTR = int.Parse(_itemstats.GetRow(Helmet)._str) + int.Parse(_itemstats.GetRow(Armor)._str) + int.Parse(_itemstats.GetRow(Boots)._str) + int.Parse(_itemstats.GetRow(Weapon)._str) + int.Parse(_itemstats.GetRow(Shield)._str);
				iVIT = int.Parse(_itemstats.GetRow(Helmet)._vit) + int.Parse(_itemstats.GetRow(Armor)._vit) + int.Parse(_itemstats.GetRow(Boots)._vit) + int.Parse(_itemstats.GetRow(Weapon)._vit) + int.Parse(_itemstats.GetRow(Shield)._vit);
				iDEX = int.Parse(_itemstats.GetRow(Helmet)._dex) + int.Parse(_itemstats.GetRow(Armor)._dex) + int.Parse(_itemstats.GetRow(Boots)._dex) + int.Parse(_itemstats.GetRow(Weapon)._dex) + int.Parse(_itemstats.GetRow(Shield)._dex);
				iHP = int.Parse(_itemstats.GetRow(Helmet)._hp) + int.Parse(_itemstats.GetRow(Armor)._hp) + int.Parse(_itemstats.GetRow(Boots)._hp) + int.Parse(_itemstats.GetRow(Weapon)._hp) + int.Parse(_itemstats.GetRow(Shield)._hp);
				iSP = int.Parse(_itemstats.GetRow(Helmet)._sp) + int.Parse(_itemstats.GetRow(Armor)._sp) + int.Parse(_itemstats.GetRow(Boots)._sp) + int.Parse(_itemstats.GetRow(Weapon)._sp) + int.Parse(_itemstats.GetRow(Shield)._sp);
				iCrit = int.Parse(_itemstats.GetRow(Helmet)._crit) + int.Parse(_itemstats.GetRow(Armor)._crit) + int.Parse(_itemstats.GetRow(Boots)._crit) + int.Parse(_itemstats.GetRow(Weapon)._crit) + int.Parse(_itemstats.GetRow(Shield)._crit);
				iATKp = int.Parse(_itemstats.GetRow(Helmet)._atkp) + int.Parse(_itemstats.GetRow(Armor)._atkp) + int.Parse(_itemstats.GetRow(Boots)._atkp) + int.Parse(_itemstats.GetRow(Weapon)._atkp) + int.Parse(_itemstats.GetRow(Shield)._atkp);
				iDEFp = int.Parse(_itemstats.GetRow(Helmet)._defp) + int.Parse(_itemstats.GetRow(Armor)._defp) + int.Parse(_itemstats.GetRow(Boots)._defp) + int.Parse(_itemstats.GetRow(Weapon)._defp) + int.Parse(_itemstats.GetRow(Shield)._defp);
		
		
				//실제유저스텟 (기본 + 템)
				rSTR = STR + iSTR;
				rVIT = VIT + iVIT;
				rDEX = DEX + iDEX;
			
				// Example: rSTR 10, rDEX 10, iATK 20, iATKp 0 gives 30 + 20 + 1 + 2 (rDEX/5 is
				// integer division) = 53, times 1.0, so rATK is 53.
				rATK = Mathf.FloorToInt((rSTR * 3 + iATK + iATK * rSTR/200f + rDEX/5) * (100f +iATKp) *0.01f);
				// Same shape without the DEX term: rVIT 10, iDEF 20, iDEFp 50 gives (10 + 20 + 1)
				// * 1.5 = 46.5, floored to 46.
				rDEF = Mathf.FloorToInt((rVIT * 1 + iDEF + iDEF * rVIT/200f) * (100f +iDEFp) *0.01f);
				//체력은 기본 300에서 vit한단계당 10씩 증가
				rHP = rVIT * 10 + 300 + iHP;
				rSP = rVIT * 1 + 100 + iSP;
				// rDEX 10 and iCrit 0 give 5 + 3 = 8.
				rCrit = 5 + Mathf.FloorToInt(rDEX * 0.3f + iCrit);

		//무시방
		PEN = rDEX * 0.5f + rSTR * 0.1f;
		// Falls from 1 at rDEF 0 toward 0.1 as defence grows; rDEF 400 gives 4400 / 8000 = 0.55.
		DR = (4000f + rDEF)/(4000f + rDEF * 10f);

		
		//쉴드
		SDDef = int.Parse(_itemstats.GetRow(Shield)._def);
		
		CurrentElement = int.Parse(_itemstats.GetRow(Weapon)._prop);
		}

		// HUD2 is looked up on each call and the reference kept for HPregen, which reports heals
		// through it.
		if(GameObject.Find("HUD2")!=null)
		{
			HealHUD = GameObject.Find("HUD2").GetComponent<PlayerRecovery>();
		}
		// Runs even when the stat block was skipped, rescaling with whatever rHP, rSP, HPF and SPF
		// hold.
		CurrentHP = Mathf.FloorToInt(rHP * HPF);
		CurrentSP = Mathf.FloorToInt(rSP * SPF);


	}

	//hp리필포션(시간차로 회복)
	public IEnumerator HPregen(string PotionName)
	{
		// The potion's heal total is read from its row's _atk column; the matching count drops
		// once up front, before any healing happens.
		int Amount = int.Parse(_itemstats.GetRow(PotionName)._atk);
		
		//포션 사용량 체크
		if(PotionName=="potion1"){		P1N--;		}
		else if(PotionName=="potion2"){		P2N--;		}
		else if(PotionName=="potion3"){		P3N--;		}
		else if(PotionName=="potion4"){		P4N--;		}
		
		// Ten ticks one second apart, each healing a tenth: a 150 potion heals 15 per second, and
		// a total of 0 means healing the full rHP over ten seconds.
		for(int i =0; i < 10; i++)
		{
			int PastHP = CurrentHP;
			
			if(Amount ==0)
			{
				Amount = rHP;
			}
			
			int Heal = Mathf.FloorToInt(Amount * 0.1f);
			
			if(CurrentHP >= rHP)		CurrentHP = rHP;
			
			else{
				
				// A player at 0 HP gets no healing, though the ticks still run and wait.
				if(CurrentHP>0)
				{
					CurrentHP += Heal;
				}
				
				if(CurrentHP >= rHP)	CurrentHP = rHP;
				
				// Only the HP actually gained after capping is shown, so a tick that hits the cap
				// reports less than Heal.
				if(CurrentHP > PastHP)
					HealHUD.RecoveryFloat((CurrentHP - PastHP).ToString());
			}
			
			yield return GG;
		}
	}
	
	/// <summary>
	/// Each physics step keeps current HP and SP within 0 and their maxima, publishes HP to the
	/// PlayMaker global int HP and refreshes HPF and SPF.
	/// </summary>
	void FixedUpdate()
	{
	
				if(CurrentSP<0)		CurrentSP=0;
		
				if(CurrentSP>=rSP)	CurrentSP=rSP;

				if(CurrentHP<0)	CurrentHP = 0;
		
				if(CurrentHP >= rHP)			CurrentHP = rHP;
		
				FsmVariables.GlobalVariables.GetFsmInt("HP").Value = CurrentHP;
		
				HPF = (float)CurrentHP/(float)rHP;
				
				SPF = (float)CurrentSP/(float)rSP;
		
	}
	
	///////////아이템개발자 모드
	
	public void EqAll()
	{
		
		//Axe
		Axe1 = true;
		// Grants ownership of every listed weapon, shield, armor, boot and helmet; equipped names
		// and stats are left unchanged.
		Axe2 = true;
		Axe3 = true;
		Axe4 = true;
		Axe5 = true;
		Axe6 = true;
		Axe7 = true;
		Axe8 = true;
		//Dagger
		Dagger1 = true;
		Dagger2 = true;
		Dagger3 = true;
		Dagger4 = true;
		Dagger5 = true;
		Dagger6 = true;
		Dagger7 = true;
		Dagger8 = true;
		//Mace
		Mace1 = true;
		Mace2 = true;
		Mace3 = true;
		Mace4 = true;
		Mace5 = true;
		Mace6 = true;
		Mace7 = true;
		Mace8 = true;
		//Spear
		Spear1 = true;
		Spear2 = true;
		Spear3 = true;
		Spear4 = true;
		Spear5 = true;
		Spear6 = true;
		Spear7 = true;
		Spear8 = true;
		//Sword
		Sword1 = true;
		Sword2 = true;
		Sword3 = true;
		Sword4 = true;
		Sword5 = true;
		Sword6 = true;
		Sword7 = true;
		Sword8 = true;
		//Shield
		Shield1 = true;
		Shield2 = true;
		Shield3 = true;
		Shield4 = true;
		Shield5 = true;
		Shield6 = true;
		Shield7 = true;
		Shield8 = true;
		Shield9 = true;
		Shield10 = true;
		//Armor
		Armor1 = true;
		Armor2 = true;
		Armor3 = true;
		Armor4 = true;
		Armor5 = true;
		Armor6 = true;
		Armor7 = true;
		Armor8 = true;
		Armor9 = true;
		//Boots
		Boot1 = true;
		Boot2 = true;
		Boot3 = true;
		Boot4 = true;
		Boot5 = true;
		Boot6 = true;
		Boot7 = true;
		Boot8 = true;
		//Helmet
		Helmet0 = true;
		Helmet1 = true;
		Helmet2 = true;
		Helmet3 = true;
		Helmet4 = true;
		Helmet5 = true;
		Helmet6 = true;
		Helmet7 = true;
		Helmet8 = true;
		Helmet9 = true;
		Helmet10 = true;
		Helmet11 = true;
	}
	
}
