/*
 * Runs one enemy. It takes hits from player weapons and spells and turns them into damage with an
 * elemental multiplier. It shows the damage numbers and an HP bar on a HUD, and drops coins and
 * items when it dies. Awake builds the HUD and coin pools once, and OnEnable resets HP, tag, depth
 * and lookups so a reused object starts fresh. FixedUpdate feeds distances to the player into
 * PlayMaker FSM bools and counts down the hit lockout. OnTriggerEnter2D computes damage for each
 * tag and sends every hit through Attacked, which calls Dead once HP reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EZObjectPools;

public class EnemyBody : MonoBehaviour {
	public int ElementType;// 0 = none, 1 = Fire, 2 = Aqua, 3= Ice, 4 = Earth
	public GameObject C1;
	public GameObject C10;
	public GameObject C100;
	/// <summary>
	/// Awake replaces these with pools built from C1, C10 and C100, so values set in the Inspector
	/// do not survive.
	/// </summary>
	public EZObjectPool Coin1;
	public EZObjectPool Coin10;
	public EZObjectPool Coin100;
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
	/// Percent chance for each item slot. Random.Range(0,100) yields 0 to 99, so 0 never drops and
	/// 100 always drops.
	/// </summary>
	public int Droprate;


	GameObject M_hud;
	HUDText mText;
	HUDText mText2;
	public AudioClip Sword;
	public AudioClip Huhsound;
	public AudioClip AttackedSound;
	public AudioClip GoreSound;
	public AudioClip CritSound;
	public float AtkRange;
	public float DetectRange;
	public int EnemyHP;
	public int ATK;
	public int DEF;
	int CurrentHP;
	public int AtkMovePow;
	public GameObject MWP;
	public GameObject Col;

	public PlayMakerFSM myFSM;
	DataManager DM;
	/// <summary>
	/// Hit lockout: while it is true, OnTriggerEnter2D ignores hits. Attacked sets it with
	/// localTime 1.2, and FixedUpdate subtracts 0.15 per step, clearing it after about eight fixed
	/// steps.
	/// </summary>
	bool hitbool;
	float localTime;

	WaitForSeconds GG;

	UISlider HPbar;

	Transform myTransform;
	Rigidbody2D myRigid2d;
	Vector3 Up3pos;
	AudioSource audioS;
	/// <summary>
	/// Facing poses used by Attacked. Local scale z acts as the facing flag: 1 with zero rotation,
	/// or -1 with a -180 Y rotation.
	/// </summary>
	Vector3 Y180;
	Vector3 Z1;
	Vector3 pos1;

	float Dis;
	float Ydis0;
	public int Yrange;
	int CN0;
	public GameObject FrozenEffect;
	public GameObject HitEffect;
	/// <summary>
	/// Saved so OnEnable can undo the "Untagged" that Dead sets.
	/// </summary>
	string OriginalTag;
	Ch_Joystick C0;
	// Use this for initialization

	void Awake(){
		M_hud = NGUITools.AddChild(HUDRoot.go, HUD);
		M_hud.AddComponent<UIFollowTarget>().target = transform.FindChild("HUDPosition");
		mText = M_hud.GetComponentInChildren<HUDText>();
		mText2 = M_hud.transform.FindChild("HUD_M2").GetComponent<HUDText>();
		HPbar = M_hud.transform.FindChild("HP_M").GetComponent<UISlider>();
		OriginalTag = Col.tag;
		Coin1 =  EZObjectPools.EZObjectPool.CreateObjectPool (C1,"Coins",10,true,true,true);
		Coin10 = EZObjectPool.CreateObjectPool (C10,"Coins10",10,true,true,true);
		Coin100 = EZObjectPool.CreateObjectPool (C100,"Coins100",10,true,true,true);
		// Hidden until OnEnable turns it on. Awake runs before the first OnEnable, so M_hud and
		// HPbar already exist when OnEnable uses them.
		M_hud.SetActive(false);
	}
	void OnDisable(){
		FrozenEffect.SetActive (false);
		if(M_hud!=null){
		M_hud.SetActive(false);
		}
	}
	void OnEnable () {
		// Picks a random depth from ten steps, 0 to -6.3, because Random.Range(0,10) returns 0 to
		// 9. Overlapping enemies therefore sit at different z.
		transform.position = new Vector3(transform.position.x,transform.position.y,Random.Range(0,10)*(-0.7f));
		Col.tag = OriginalTag;
		M_hud.SetActive(true);
		myTransform = transform;
		myRigid2d = gameObject.GetComponent<Rigidbody2D>();
		audioS = gameObject.GetComponent<AudioSource>();

		Up3pos = new Vector3(0,3,0);
		Y180 = new Vector3(0,-180,0);
		// These keep the x and y scale captured here and change only z, so a flip does not change
		// the enemy's size.
		Z1 = new Vector3(transform.localScale.x,transform.localScale.y,-1);
		pos1 = new Vector3(transform.localScale.x,transform.localScale.y,1);
		// Copies this enemy's attack into the weapon's Enemys component, which deals it as contact
		// damage.
		MWP.GetComponent<Enemys>().Damage0 = ATK;
		P0 = GameObject.Find("Player");
		C0 = P0.GetComponent<Ch_Joystick>();
		CurrentHP = EnemyHP;
		HPbar.alpha = 1;
		HPbar.value = 1;
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();


		GG = new WaitForSeconds(0.05f);
		// Random.Range(1,5) gives 1 to 4, so the coin total is Money times 1.33 to 2.32, floored.
		// For example, Money 10 with a roll of 1 gives 13.
		CN0 = Mathf.FloorToInt(Money*(1+ Random.Range(1,5)*0.33f ));
	}
	void SwordSound(){
		audioS.PlayOneShot(Sword,1);
	}
	/// <summary>
	/// Pushes the body by AtkMovePow along its facing: right when scale z is below zero, left
	/// otherwise.
	/// </summary>
	void AtkMove(){
		if(myTransform.localScale.z <0){
			myRigid2d.AddForce(Vector2.right*AtkMovePow);
		}
		else{
			myRigid2d.AddForce(Vector2.right*(-AtkMovePow));
		}
	}

	/// <summary>
	/// Pays out a copy of CN0 greedily, largest coin first, spawning one coin above the body every
	/// 0.05 s. For example, 13 becomes one 10-coin and then three 1-coins.
	/// </summary>
	IEnumerator CoinGen(){
		int CN = CN0; 
		while (CN>0){
			if(CN >=100){
				CN -= 100;
				Coin100.TryGetNextObject (myTransform.position+Up3pos,Quaternion.identity);
			}
			else if (CN>=10){
				CN -= 10;
				Coin10.TryGetNextObject (myTransform.position+Up3pos,Quaternion.identity);
			}
			else{
				CN --;
				Coin1.TryGetNextObject (myTransform.position+Up3pos,Quaternion.identity);
			}
			yield return GG;
		}
	}


	/// <summary>
	/// Applies one hit. Cri picks which HUD text is used and a stronger shake, and CriVol is the
	/// crit sound volume. Dam is the damage before the element multiplier. UpPow and BackPow are
	/// knockback forces, and other is the hitter, used to pick the push direction.
	/// </summary>
	public void Attacked(bool Cri,float CriVol,int Dam,Transform other,int UpPow,int BackPow,int AtkElType){
		// AtkElType = 0 =none , 1=fire,2=aqua,3=ice,4=earth
		HitEffect.SetActive(false);// 효과 Enable false로
		HitEffect.SetActive(true);// 효과 Enable true로

		// Clears current motion so the knockback below starts from rest.
		myRigid2d.velocity = new Vector2(0,0);

		audioS.PlayOneShot(AttackedSound,1);
		audioS.PlayOneShot(CritSound,CriVol);
		hitbool = true;
		localTime = 1.2f;
		float ElementMag;

		// A matching element halves damage, one element doubles it and another cuts it to 0.3. An
		// enemy element outside 1 to 4, or an attack element of 0, leaves it at 1. For example,
		// 100 ice damage on a fire enemy becomes 200, and 100 earth damage becomes 30.
		if(ElementType.Equals(1)){// 적의 속성 이 불인경우
			if(AtkElType.Equals(1)){// 공격하는 대상의 속성이 불이면
				ElementMag = 0.5f;// 약화
			}
			else if(AtkElType.Equals(2)){//공격하는 대상의 속성이 물이면
				ElementMag = 1.0f;//보통
			}
			else if(AtkElType.Equals(3)){//공격하는 대상의 속성이 얼음이면
				ElementMag = 2.0f; //강화
			}
			else if(AtkElType.Equals(4)){// 공격대상이 땅이면
				ElementMag = 0.3f; //매우 약화
			}
			else {ElementMag = 1.0f;}//속성이 없는경우는 보통
		}
		else if(ElementType.Equals(2)){// 적의 속성 물
			if(AtkElType.Equals(1)){// 공격대상 불
				ElementMag = 1.0f;//보통
			}
			else if(AtkElType.Equals(2)){//공격대상 물
				ElementMag = 0.5f;//약화
			}
			else if(AtkElType.Equals(3)){//공격대상 얼음
				ElementMag = 0.3f; //매우 약화
			}
			else if(AtkElType.Equals(4)){//공격대상 땅
				ElementMag = 2.0f; //강화
			}
			else {ElementMag = 1.0f;}
		}
		else if(ElementType.Equals(3)){// 적의 속성 얼음
			if(AtkElType.Equals(1)){// 공격대상 불
				ElementMag = 0.3f; //매우 약화
			}
			else if(AtkElType.Equals(2)){//공격대상 물
				ElementMag = 2.0f; //강화
			}
			else if(AtkElType.Equals(3)){//공격대상 얼음
				ElementMag = 0.5f;//약화
			}
			else if(AtkElType.Equals(4)){//공격대상 땅
				ElementMag = 1.0f;//보통
			}
			else {ElementMag = 1.0f;}
		}
		else if(ElementType.Equals(4)){// 적의 속성 땅
			if(AtkElType.Equals(1)){// 공격대상 불
				ElementMag = 2.0f; //강화
			}
			else if(AtkElType.Equals(2)){//공격대상 물
				ElementMag = 0.3f; //매우 약화
			}
			else if(AtkElType.Equals(3)){//공격대상 얼음
				ElementMag = 1.0f;//보통
			}
			else if(AtkElType.Equals(4)){//공격대상 땅
				ElementMag = 0.5f;//약화
			}
			else {ElementMag = 1.0f;}
		}
		else{ElementMag = 1.0f;}




		// Floored with no minimum, so a 1-damage hit at 0.5 or 0.3 does 0.
		int Dam0 = Mathf.FloorToInt(Dam*ElementMag);
		CurrentHP -= Dam0;
		if(Cri){
			mText.Add (Dam0.ToString(),Color.white,0f);
			C0.ShakeType(2);
		}
		else{
			mText2.Add (Dam0.ToString(),Color.white,0f);
			C0.ShakeType(1);
		}
		HPbar.value = (float)CurrentHP/(float)EnemyHP;
		// Scales knockback by 1.25 to 2.0, since the roll is 1 to 4; BackPow 400 gives 500 to 800.
		float BackPow0 = BackPow +BackPow*0.25f*Random.Range(1,5);
		// Death is handled before knockback, so a killing blow still knocks the body back; a
		// surviving enemy instead sends "Attacked" to the FSM.
		if(CurrentHP<=0){
			Dead();
		}
		else{
			myFSM.SendEvent("Attacked");
		}
		myRigid2d.AddForce(Vector3.up*UpPow);
		// An attacker at or right of the enemy pushes it left, and if it was at z 1 it also turns
		// to the -1 pose. The mirror case pushes it right and restores the 1 pose.
		if(myTransform.position.x -other.transform.position.x <=0){
			if(myTransform.localScale.z ==1f){
				myRigid2d.AddForce(Vector3.left*BackPow0);
				myTransform.localEulerAngles = Y180;
				myTransform.localScale =Z1;
			}
			else{
				myRigid2d.AddForce(Vector3.left*BackPow0);
			}
		}
		else{
			if(myTransform.localScale.z ==-1f){
				myRigid2d.AddForce(Vector3.right*BackPow0);
				myTransform.localEulerAngles = Vector3.zero;
				myTransform.localScale = pos1;
			}
			else{
				myRigid2d.AddForce(Vector3.right*BackPow0);
			}

		}
	}

	/// <summary>
	/// Each tag branch checks the lockout and HP on its own; once one branch calls Attacked,
	/// hitbool blocks the rest. Bombs, spells and throws multiply by 1 + DEX×(1 + DEX×0.005)×0.01
	/// and by a 0.90 to 1.09 roll, so DEX 20 gives ×1.22.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("minibomb")){
			if(!hitbool && CurrentHP> 0){

				int Dam = Mathf.FloorToInt( other.GetComponentInParent<ThrowBomb>().Dam*(1+ DM.rDEX*(1+ DM.rDEX*0.005f)*0.01f ) *Random.Range(90,110)*0.01f);
				Attacked (true,0.5f,Dam ,other.transform ,0,400,1 );
			}
		}
		if(other.gameObject.CompareTag("Magic")){
			// Magic hits with a MagicUrn parent use these values; any other Magic hit is read as
			// PetFire.
			if(other.GetComponentInParent<MagicUrn>()!=null){
				if(!hitbool && CurrentHP> 0){
					int Dam = Mathf.FloorToInt((other.GetComponentInParent<MagicUrn>().Dam)*(1+ DM.rDEX*(1+ DM.rDEX*0.005f)*0.01f ) *Random.Range(90,110)*0.01f);
					int Type0 = other.GetComponentInParent<MagicUrn>().Type;
					if(Type0.Equals(4)){//광
						Attacked (true,0.6f,Dam ,other.transform ,1000,400 ,4);
					}
					else if(Type0.Equals(3)){// 얼음
						Attacked (true,0.6f,Dam ,other.transform ,0,400 ,3);
						FrozenEffect.SetActive(false);
						FrozenEffect.SetActive(true);
						// Frozen is sent only when the hit did not kill, so it does not follow
						// Dead.
						if(CurrentHP> 0){
							myFSM.SendEvent("Frozen");
						}
					}
					else if(Type0.Equals(2)){//물
						Attacked (true,0.6f,Dam ,other.transform ,0,400 ,2);
					}
					else if(Type0.Equals(1)){//불
						Attacked (true,0.6f,Dam ,other.transform ,0,400 ,1);
					}
					else{// none
						Attacked (true,0.6f,Dam ,other.transform ,0,400 ,0);
					}
				}
			}
			else{
				if(!hitbool && CurrentHP> 0){
					// Pet hits use the same formula but knock back with only 30.
					int Dam = Mathf.FloorToInt(( other.GetComponentInParent<PetFire>().Dam)*(1+ DM.rDEX*(1+ DM.rDEX*0.005f)*0.01f) *Random.Range(90,110)*0.01f);
					int Type0 = other.GetComponentInParent<PetFire>().Type;
					if(Type0.Equals(4)){//광
						Attacked (true,0.6f,Dam ,other.transform ,0,30 ,4);
					}
					else if(Type0.Equals(3)){// 얼음
						Attacked (true,0.6f,Dam ,other.transform ,0,30,3);
						FrozenEffect.SetActive(false);
						FrozenEffect.SetActive(true);
						if(CurrentHP> 0){
							myFSM.SendEvent("Frozen");
						}
					}
					else if(Type0.Equals(2)){//물
						Attacked (true,0.6f,Dam ,other.transform ,0,30 ,2);
					}
					else if(Type0.Equals(1)){//불
						Attacked (true,0.6f,Dam ,other.transform ,0,30 ,1);
					}
					else{// none
						Attacked (true,0.6f,Dam ,other.transform ,0,30 ,0);
					}
				}
			}
		}
		if(other.gameObject.CompareTag("Throwing")){
			if(!hitbool && CurrentHP> 0){
				// Throwing hits use a random base of 80 to 119 and no element.
				int Dam = Mathf.FloorToInt ( Random.Range(80,120)*(1+ DM.rDEX*(1+ DM.rDEX*0.005f)*0.01f ) );

				Attacked (true,0.3f,Dam ,other.transform ,0,300 ,0);
			}
		}
		if(other.gameObject.CompareTag("Weapon")){
			if(!hitbool && CurrentHP> 0){
				// A crit happens when the 0 to 99 roll is below rCrit, so rCrit 25 crits a quarter
				// of the time. The defense factor is (4000+DEF−PEN)/(4000+10(DEF−PEN)): a gap of 0
				// gives 1, and a gap of 100 gives 4100/5000 = 0.82.
				int CritCheck0 = Random.Range(0,100);
				int Dam;
				if(CritCheck0 >= DM.rCrit){ //Normal
					Dam = Mathf.FloorToInt( DM.rATK * (((4000f+DEF-DM.PEN)/(4000f+((DEF-DM.PEN)*10f)))) * (Random.Range(90,100)*0.01f) );
					Attacked (false,0.3f,Dam ,other.transform ,0,200,DM.CurrentElement);
				}
				else{// Critical
					// Doubled after flooring, so crit damage is always even.
					Dam = 2*Mathf.FloorToInt( DM.rATK * (((4000f+DEF-DM.PEN)/(4000f+((DEF-DM.PEN)*10f)))) * (Random.Range(90,100)*0.01f) );
					// Attacked plays CritSound again at 0.5, so a crit plays it twice.
					audioS.PlayOneShot(CritSound,1);
					Attacked(true,0.5f, Dam ,other.transform,0,300,DM.CurrentElement);
				}
			}
		}
	}
	void FsmBool(string boolname,bool value){
		myFSM.FsmVariables.GetFsmBool(boolname).Value = value;
	}
	/// <summary>
	/// Horizontal gap only, stored in Dis because the method returns nothing.
	/// </summary>
	void XDis(Transform A,Transform B){
		Dis = Vector2.Distance(new Vector2(A.position.x,0),new Vector2(B.position.x,0));
	}
	void YDis(Transform A,Transform B){
		Ydis0 = Vector2.Distance(new Vector2(0,A.position.y),new Vector2(0,B.position.y));
	}
	/// <summary>
	/// Untags the collider, hides the HP bar, then starts the coin and item drops; OnEnable
	/// restores the tag and the bar.
	/// </summary>
	void Dead(){
		C0.ShakeType(1);
		Col.tag = "Untagged";
		myFSM.SendEvent("Dead");
		HPbar.alpha = 0;
		StartCoroutine(CoinGen());
		GenItems ();
	}
	/// <summary>
	/// Each of the five slots rolls on its own, so one death can drop zero to five items. Each item
	/// spawns 3 units above the body and shows the slot's name as its sprite.
	/// </summary>
	void GenItems(){
		if(dropname1!=string.Empty && Random.Range(0,100)<Droprate){
			GameObject I0 = (GameObject)Instantiate(ITEM,myTransform.position + Up3pos,Quaternion.identity);
			I0.GetComponent<GetEquipment>().sprite.SetSprite(dropname1);
		}
		if(dropname2!=string.Empty && Random.Range(0,100)<Droprate){
			GameObject I0 = (GameObject)Instantiate(ITEM,myTransform.position +Up3pos,Quaternion.identity);
			I0.GetComponent<GetEquipment>().sprite.SetSprite(dropname2);
		}
		if(dropname3!=string.Empty && Random.Range(0,100)<Droprate){
			GameObject I0 = (GameObject)Instantiate(ITEM,myTransform.position+Up3pos,Quaternion.identity);
			I0.GetComponent<GetEquipment>().sprite.SetSprite(dropname3);
		}
		if(dropname4!=string.Empty && Random.Range(0,100)<Droprate){
			GameObject I0 = (GameObject)Instantiate(ITEM,myTransform.position +Up3pos,Quaternion.identity);
			I0.GetComponent<GetEquipment>().sprite.SetSprite(dropname4);
		}
		if(dropname5!=string.Empty && Random.Range(0,100)<Droprate){
			GameObject I0 = (GameObject)Instantiate(ITEM,myTransform.position +Up3pos,Quaternion.identity);
			I0.GetComponent<GetEquipment>().sprite.SetSprite(dropname5);
		}
	}
	

	/// <summary>
	/// The tests run in order: the vertical gap within Yrange, then the horizontal gap within
	/// DetectRange sets OnRange, then within AtkRange sets AtkStart. Failing the vertical or
	/// detection test clears both bools.
	/// </summary>
	void FixedUpdate(){
		YDis(P0.transform,myTransform);
		if(Ydis0 < Yrange){
			XDis(P0.transform,myTransform);
			if(Dis < DetectRange){
				FsmBool("OnRange", true);

				if(Dis < AtkRange){
					FsmBool("AtkStart", true);			
				}
				else{
					FsmBool("AtkStart", false);
				}
			}
			else{
				FsmBool("OnRange", false);
				FsmBool("AtkStart", false);
			}
		}
		else{
			FsmBool("OnRange", false);
			FsmBool("AtkStart", false);
		}

		if(myTransform.position.x > P0.transform.position.x){
			FsmBool("GoLeft", true);
		}
		else{
			FsmBool("GoLeft", false);
		}

		if(hitbool){
			// Counts fixed steps rather than Time.fixedDeltaTime, so the lockout length depends on
			// the step count, not on seconds.
			localTime-=0.15f;
			if(localTime <= 0){
				hitbool = false;
			}
		}

	
	}
}
