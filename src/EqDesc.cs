/*
 * Fills this UILabel with the stats of the item named by the parent UISprite's sprite name, read
 * from the itemdata table. Each nonzero stat becomes a localized " NAME + value" line, and percent
 * stats get a "%" suffix. A colored title from the localized "<sprite>_T" key goes first. Refresh
 * runs on Start, on enable and again every Update, so the label follows sprite changes at once.
 */
using UnityEngine;

public class EqDesc : MonoBehaviour {
	int Atk;
	string Atk0;
	int Def;
	string Def0;
	int Str;
	string Str0;
	int Vit;
	string Vit0;
	int Dex;
	string Dex0;
	int Hp;
	string Hp0;
	int Sp;
	string Sp0;
	int Crit;
	string Crit0;
	int Atkp;
	string Atkp0;
	int Defp;
	string Defp0;

	GoogleFu.itemdata itemstats;
	void Start () {
		Refresh ();
	}
	
	void OnEnable(){
		Refresh ();
	}
	void Refresh(){
		itemstats = GoogleFu.itemdata.Instance;


		string ItemName = transform.parent.gameObject.GetComponent<UISprite>().spriteName;
		// An empty sprite name clears the label.
		if(ItemName != string.Empty){
			string ATKL = " "+Localization.Get("ATK");
			string DEFL = " "+Localization.Get("DEF");
			string STRL = " "+Localization.Get("STR");
			string VITL = " "+Localization.Get("VIT");
			string DEXL = " "+Localization.Get("DEX");
			string HPL = " "+Localization.Get("HP");
			string SPL = " "+Localization.Get("SP");
			string CRITL = " "+Localization.Get("CRIT");

			
			// int.Parse throws if a table cell is not a whole number; each stat looks the row up
			// again.
			Atk = int.Parse(itemstats.GetRow(ItemName)._atk);
			Def = int.Parse(itemstats.GetRow(ItemName)._def);
			Str = int.Parse(itemstats.GetRow(ItemName)._str);
			Vit = int.Parse(itemstats.GetRow(ItemName)._vit);
			Dex = int.Parse(itemstats.GetRow(ItemName)._dex);
			Hp = int.Parse(itemstats.GetRow(ItemName)._hp);
			Sp = int.Parse(itemstats.GetRow(ItemName)._sp);
			Crit = int.Parse(itemstats.GetRow(ItemName)._crit);
			Atkp = int.Parse(itemstats.GetRow(ItemName)._atkp);
			Defp = int.Parse(itemstats.GetRow(ItemName)._defp);

			// A zero stat stores null, which adds nothing when the lines are joined below.
			if(Atk != 0 ){Atk0 = ATKL+" + "+Atk+"\n";}
			else{Atk0 = null;}

			if(Def != 0){Def0 = DEFL+" + "+Def+"\n";}
			else{Def0 = null;}

			if(Str != 0){Str0 = STRL+" + "+Str+"\n";}
			else{Str0 = null;}

			if(Vit != 0){Vit0 = VITL+" + "+Vit+"\n";}
			else{Vit0 = null;}

			if(Dex != 0){Dex0 = DEXL+" + "+Dex+"\n";}
			else{Dex0 = null;}

			if(Hp != 0){Hp0 = HPL+" + "+Hp+"\n";}
			else{Hp0 = null;}

			if(Sp != 0){Sp0 = SPL+" + "+Sp+"\n";}
			else{Sp0 = null;}

			if(Crit != 0){Crit0 = CRITL+" + "+Crit+"%\n";}
			else{Crit0 = null;}

			// Percent bonuses reuse the ATK and DEF labels, so an item can show two ATK lines; the
			// last line has no trailing newline.
			if(Atkp != 0){Atkp0 = ATKL+" + "+Atkp+"%\n";}
			else{Atkp0 = null;}

			if(Defp != 0){Defp0 = DEFL+" + "+Defp+"%";}
			else{Defp0 = null;}


			string Stat = "[4A9EFFFF]"+Localization.Get(transform.parent.GetComponent<UISprite>().spriteName+("_T"))+"[-]"+"\n"+
			Atk0+Def0+Str0+Vit0+Dex0+Hp0+Sp0+Crit0+Atkp0+Defp0;

			

			gameObject.GetComponent<UILabel>().text = Stat;
		}else{
			gameObject.GetComponent<UILabel>().text = string.Empty;
		}
	}
	void Update () {
		Refresh ();
	}
}
