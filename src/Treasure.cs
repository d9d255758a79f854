/*
 * Breakable object that takes hits, flashes red, and at zero HP drops coins and possibly an item
 * before fading out. OnTriggerEnter2D picks a damage amount by the hitting collider's tag and
 * routes it through Attacked. Attacked starts a short hit cooldown that FixedUpdate clears, and
 * calls Dead once HP is gone. The coin pools are built once in Awake, and OnEnable resets HP, tag,
 * colour and the coin total so the object can be reused.
 */
using UnityEngine;
using System.Collections;

public class Treasure : MonoBehaviour {
	public GameObject C1;
	public GameObject C10;
	public GameObject C100;
	public EZObjectPools.EZObjectPool Coin1;
	public EZObjectPools.EZObjectPool Coin10;
	public EZObjectPools.EZObjectPool Coin100;
	public GameObject P0;
	public GameObject ITEM;
	public int money;
	public string dropname1;
	public int droprate;
	public GameObject Effect;
	public AudioClip crashsound;
	public AudioClip CritSound;
	public int EnemyHP;
	public int DEF;
	int CurrentHP;
	public GameObject Col;
	DataManager DM;
	bool hitbool;
	float localTime;
	WaitForSeconds GG;
	Transform myTransform;
	Vector3 Up3pos;
	AudioSource audioS;
	float Dis;
	float Ydis0;
	int CN0;
	string OriginalTag;
	Ch_Joystick C0;
	void Awake(){
		// Saved so OnEnable can restore the tag that Dead clears.
		OriginalTag = Col.tag;
		Coin1 = EZObjectPools.EZObjectPool.CreateObjectPool(C1,"Coins",10,true,true,true);
		Coin10 = EZObjectPools.EZObjectPool.CreateObjectPool(C10,"Coins10",10,true,true,true);
		Coin100 = EZObjectPools.EZObjectPool.CreateObjectPool(C100,"Coins100",10,true,true,true);
	}
	void OnEnable () {
		Col.tag = OriginalTag;
		gameObject.GetComponent<tk2dSprite>().color = Color.white;
		myTransform = transform;
		audioS = gameObject.GetComponent<AudioSource>();
		Up3pos = new Vector3 (0,3,0);
		Effect.SetActive(false);
		P0 = GameObject.Find("Player");
		C0 = P0.GetComponent<Ch_Joystick>();
		CurrentHP = EnemyHP;
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		GG = new WaitForSeconds(0.05f);
		// Random.Range(1,5) gives 1 to 4, so the payout is 110% to 140% of money; money 250 with a
		// roll of 2 gives 300.
		CN0 = Mathf.FloorToInt(money*(1+Random.Range(1,5)*0.1f));
		if(GetComponent<CheckItem>() != null){
			gameObject.GetComponent<CheckItem>().check(dropname1);
		}
	}
	/// <summary>
	/// Pays the total out largest coins first, one coin every 0.05 s; 123 becomes one 100, two 10s
	/// and three 1s.
	/// </summary>
	IEnumerator CoinGen(){
		int CN = CN0;
		while (CN > 0){
			if (CN >= 100){
				CN -= 100;
				Coin100.TryGetNextObject(myTransform.position + Up3pos,Quaternion.identity);
			}
			else if (CN >= 10){
				CN -= 10;
				Coin10.TryGetNextObject(myTransform.position + Up3pos,Quaternion.identity);
			}
			else {
				CN -= 1;
				Coin1.TryGetNextObject(myTransform.position + Up3pos,Quaternion.identity);
			}
			yield return GG;
		}
	}
	/// <summary>
	/// Every call applies damage. The cooldown it sets only stops OnTriggerEnter2D from calling
	/// again, for about ten physics steps (1 minus 0.1 per step).
	/// </summary>
	public void Attacked(bool Cri,float CriVol,int Dam,Transform other,int UpPow,int BackPow){
		StartCoroutine(Hit());
		audioS.PlayOneShot(CritSound,CriVol);
		hitbool = true;
		localTime = 1;
		CurrentHP -= Dam;
		if (Cri){
			C0.ShakeType(2);
		}
		else{
			C0.ShakeType(1);
		}
		if (CurrentHP <= 0){
			Dead();
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("minibomb") && !hitbool && CurrentHP > 0){
			// Random.Range(90,110) returns 90 to 109, so a bomb deals 90% to 109% of its Dam.
			int Dam = Mathf.FloorToInt(other.gameObject.GetComponentInParent<ThrowBomb>().Dam * Random.Range(90,110)*0.01f);
			Attacked(true,0.5f,Dam,other.transform,0,400);
		}
		if (other.gameObject.CompareTag("Magic") && !hitbool && CurrentHP > 0){

			// Magic comes from a MagicUrn or, failing that, a PetFire; only type 4 adds the 1000
			// upward push.
			if (other.gameObject.GetComponentInParent<MagicUrn>() != null){
				int Dam = Mathf.FloorToInt(other.gameObject.GetComponentInParent<MagicUrn>().Dam * Random.Range(90,110)*0.01f);
				
				if(other.gameObject.GetComponentInParent<MagicUrn>().Type == 4){
					Attacked(true,0.6f,Dam,other.transform,1000,400);
				}
				else if(other.gameObject.GetComponentInParent<MagicUrn>().Type == 3){
					Attacked(true,0.6f,Dam,other.transform,0,400);
				}
				else{
					Attacked(true,0.6f,Dam,other.transform,0,400);
				}
			}
			else{//펫

				int Dam = Mathf.FloorToInt(other.gameObject.GetComponentInParent<PetFire>().Dam * Random.Range(90,110)*0.01f);
				if(other.gameObject.GetComponentInParent<PetFire>().Type == 4){
					Attacked(true,0.6f,Dam,other.transform,1000,400);
				}
				else if(other.gameObject.GetComponentInParent<PetFire>().Type == 3){
					Attacked(true,0.6f,Dam,other.transform,0,400);
				}
				else{
					Attacked(true,0.6f,Dam,other.transform,0,400);
				}
			}
			
		}
		if (other.gameObject.CompareTag("Throwing") && !hitbool && CurrentHP > 0){
			// Throwing weapons deal a flat 80 to 119, ignoring DEF.
			int Dam = Random.Range(80,120);
			Attacked(true,0.3f,Dam,other.transform,0,300);
		}
		if (other.gameObject.CompareTag("Weapon") && !hitbool && CurrentHP > 0){
			// DcCheck is 0 to 99, so an rCrit of 25 gives a critical hit on 25 of 100 rolls.
			int DcCheck = Random.Range(0,100);
			int Dam = 0;
			if (DcCheck >= DM.rCrit){
				// The armour factor (4000+d)/(4000+10d), with d = DEF - PEN, is 1 at d = 0 and
				// 0.55 at d = 400. With rATK 100, d = 400 and a roll of 95, this gives
				// floor(100*0.55*0.95) = 52.
				Dam = Mathf.FloorToInt(DM.rATK* ((4000f+DEF-DM.PEN)/(4000f+(DEF-DM.PEN) *10f)) * ((Random.Range(90,100))*0.01f));
				Attacked(false,0.3f,Dam,other.transform,0,300);
			}
			else{
				// The critical amount is floored first and then doubled, so the same case gives
				// 104.
				Dam = Mathf.FloorToInt(DM.rATK* ((4000f+DEF-DM.PEN)/(4000f+(DEF-DM.PEN) *10f)) * ((Random.Range(90,100))*0.01f))*2;
				audioS.PlayOneShot(CritSound);
				Attacked(true,0.5f,Dam,other.transform,0,400);
			}
			P0.GetComponent<Ch_Joystick>().Nuck(0,250);
		}
	}
	/// <summary>
	/// The coins and the item appear while the sprite fades; the object deactivates 1 s after the
	/// fade ends.
	/// </summary>
	void Dead(){
		C0.ShakeType(1);
		Col.tag = "Untagged";
		gameObject.GetComponent<tk2dSprite>().color = Color.white;
		StartCoroutine(CoinGen());
		GenItems();
		audioS.PlayOneShot(crashsound);
		Effect.SetActive(true);
		StartCoroutine(Fadeout());
	}
	IEnumerator Hit(){
		gameObject.GetComponent<tk2dSprite>().color = Color.red;
		yield return new WaitForSeconds(0.05f);
		gameObject.GetComponent<tk2dSprite>().color = Color.white;
	}
	IEnumerator Fadeout(){
		Color fadeA = gameObject.GetComponent<tk2dSprite>().color;
		while(fadeA.a > 0){
			fadeA.a-=0.1f;
			gameObject.GetComponent<tk2dSprite>().color = fadeA;
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		gameObject.SetActive(false);
	}
	void GenItems(){
		// Random.Range(0,100) is 0 to 99, so a droprate of 30 drops on 31 of 100 rolls and a
		// droprate of 0 always drops; an empty dropname1 drops nothing.
		if (dropname1 != string.Empty){
			if(Random.Range(0,100) <= droprate || droprate == 0){
					
				GameObject Item = (GameObject)Instantiate(ITEM, myTransform.position + Up3pos, Quaternion.identity);
				Item.GetComponent<GetEquipment>().sprite.SetSprite(dropname1);
			}
		}
	}
	void FixedUpdate(){
		if (hitbool){
			localTime -= 0.1f;
			if (localTime <= 0){
				hitbool = false;
			}
		}
	}
}
