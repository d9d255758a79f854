/*
 * Shows and switches the player's weapon, stored by sprite name in DataManager.Weapon. WeaponCheck
 * applies the stored weapon to the sprite, reads its two-letter prefix to set the PlayMaker
 * WeaponType and the attack speed, and repositions the trail points. The five cycling methods each
 * advance one weapon family and save the result before calling WeaponCheck.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class WeaponChange : MonoBehaviour {
	DataManager DM;
	public tk2dSprite sprite;
	/// <summary>
	/// Ma, Sw, Sp, Da and Ax hold each family's current number, which is 0 before the first pick.
	/// </summary>
	public int Ma;
	public int Sw;
	public int Sp;
	public int Da;
	public int Ax;
	public string WeaponType;
	public GameObject Trail;
	public Transform PointStart;
	public Transform PointEnd;
	GameObject P0;
	void OnEnable () {

		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		// With no saved weapon, the sprite's current one becomes the saved one.
		if (DM.Weapon == string.Empty){
			DM.Weapon = sprite.CurrentSprite.name;
			WeaponCheck();
		}
		else{
			WeaponCheck ();
		}
		DeleteTrail();
	}
	public void MakeTrail(){
		Trail.GetComponent<Xft.XWeaponTrail>().Activate();
		// The trail width is the world-space distance between the two points.
		Trail.GetComponent<Xft.XWeaponTrail>().mTrailWidth = (PointStart.position-PointEnd.position).magnitude;
	}
	public void DeleteTrail(){
		Trail.GetComponent<Xft.XWeaponTrail>().Deactivate();
	}
	public void WeaponCheck(){
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		sprite.SetSprite(DM.Weapon);
		// Names need at least two characters. Dagger3 gives Da, WeaponType 2 and Atksp 12, while a
		// prefix other than these five leaves both values as they were.
		WeaponType = sprite.CurrentSprite.name.Substring(0,2);
		if (WeaponType == "Ma"){
			FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value = 0;
			DM.Atksp = 20;
		}
		if (WeaponType == "Ax"){
			FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value = 1;
			DM.Atksp = 20;
		}
		if (WeaponType == "Da"){
			FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value = 2;
			DM.Atksp = 12;
		}
		if (WeaponType == "Sw"){
			FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value = 3;
			DM.Atksp = 15;
		}
		if (WeaponType == "Sp"){
			FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value = 4;
			DM.Atksp = 20;
		}
		PointStart.GetComponent<Startpoint>().Position();
		PointEnd.GetComponent<Endtpoint>().Position();
		// The check leaves the collider disabled and set as a trigger.
		gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
	}
	public void Mace(){
		// Cycles through 1 to 8, wrapping after 8 or from the 0 start, and saves the new weapon
		// so WeaponCheck keeps it. The other weapon methods work the same way.
		if (Ma == 0 || Ma >= 8){
			Ma = 1;
			sprite.SetSprite("Mace"+Ma);
		}
		else {
			// Ma 3 becomes 4, showing Mace4.
			Ma++;
			sprite.SetSprite("Mace"+Ma);
		}
		DM.Weapon = sprite.CurrentSprite.name;
		WeaponCheck();
	}
	public void Axe(){
		if (Ax == 0 || Ax >= 8){
			Ax = 1;
			sprite.SetSprite("Axe"+Ax);
		}
		else {
			Ax++;
			sprite.SetSprite("Axe"+Ax);
		}
		DM.Weapon = sprite.CurrentSprite.name;
		WeaponCheck();
	}
	public void Dagger(){
		if (Da == 0 || Da >= 8){
			Da = 1;
			sprite.SetSprite("Dagger"+Da);
		}
		else {
			Da++;
			sprite.SetSprite("Dagger"+Da);
		}
		DM.Weapon = sprite.CurrentSprite.name;
		WeaponCheck();
	}
	public void Sword(){
		if (Sw == 0 || Sw >= 8){
			Sw = 1;
			sprite.SetSprite("Sword"+Sw);
		}
		else {
			Sw++;
			sprite.SetSprite("Sword"+Sw);
		}
		DM.Weapon = sprite.CurrentSprite.name;
		WeaponCheck();
	}
	public void Spear(){
		if (Sp == 0 || Sp >= 8){
			Sp = 1;
			sprite.SetSprite("Spear"+Sp);
		}
		else {
			Sp++;
			sprite.SetSprite("Spear"+Sp);
		}
		DM.Weapon = sprite.CurrentSprite.name;
		WeaponCheck();
	}
}
