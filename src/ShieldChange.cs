/*
 * Keeps a tk2d sprite on an equipment body part in step with DataManager's Shield, Armor, Helmet
 * and Boots slots, picking the slot by the GameObject's name. When the slot is empty, the part's
 * current sprite name becomes the default. Otherwise the stored name is applied to the sprite.
 * DefEqcheck runs on enable and is called by the equip buttons after they change a slot.
 */
using UnityEngine;

public class ShieldChange : MonoBehaviour {
	tk2dSprite sprite;
	public int Sh;
	public int He;
	public int Ar;
	public int Bo;
	public DataManager DM;
	
	void OnEnable() {
		DefEqcheck();
	}
	
	public void DefEqcheck() {
		sprite = GetComponent<tk2dSprite>();
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		// For Shield
		if (this.gameObject.name == "Shield"){
			if (DM.Shield == string.Empty){
				DM.Shield = sprite.CurrentSprite.name;
			}else {
				sprite.SetSprite(DM.Shield);	
			}
		}
		
		if (this.gameObject.name == "Body"){
			if (DM.Armor == string.Empty){
				DM.Armor = sprite.CurrentSprite.name;
			}else {
				sprite.SetSprite(DM.Armor);	
			}
		}
		
		if (this.gameObject.name == "BootL" || this.gameObject.name == "BootR"){
			// The Boots slot holds a base name such as Boot3. BootL and BootR add A, while BootLT
			// and BootRT add B. The default keeps every digit of the current sprite name, so
			// Boot3A gives Boot3. A name with no digits makes int.Parse throw.
			string digits=System.Text.RegularExpressions.Regex.Replace(sprite.CurrentSprite.name, @"\D", "");
			int bootNumber=int.Parse(digits);
			if (DM.Boots == string.Empty){
				DM.Boots = "Boot"+bootNumber;
			}else {
				sprite.SetSprite(DM.Boots+"A");	
			}
		}
		if (this.gameObject.name == "BootLT" || this.gameObject.name == "BootRT"){
			string digits=System.Text.RegularExpressions.Regex.Replace(sprite.CurrentSprite.name, @"\D", "");
			int bootNumber=int.Parse(digits);
			if (DM.Boots == string.Empty){
				DM.Boots = "Boot"+bootNumber;
			}else {
				sprite.SetSprite(DM.Boots + "B");	
			}
		}
		if (this.gameObject.name == "Helmet"){
			if (DM.Helmet == string.Empty){
				DM.Helmet = sprite.CurrentSprite.name;
			}else {
				sprite.SetSprite(DM.Helmet);	
			}
		}

	}
	

	/// <summary>
	/// These setters use the sprite and DM cached by DefEqcheck, so DefEqcheck must have run first.
	/// </summary>
	public void Shield(){
		sprite.SetSprite(DM.Shield);		
	}	
	public void Helmet(){
		sprite.SetSprite(DM.Helmet);		
	}	
	public void Armor(){
		sprite.SetSprite(DM.Armor);		
	}
	public void BootA(){
		sprite.SetSprite(DM.Boots+"A");		
	}	
	public void BootB(){
		sprite.SetSprite(DM.Boots+"B");		
	}	
}
