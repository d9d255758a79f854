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
	/// <summary>
	/// Rebuilt from OnEnable and every Update, so the tooltip follows whatever sprite the parent
	/// shows.
	/// </summary>
	void Refresh(){
		itemstats = GoogleFu.itemdata.Instance;


		string ItemName = transform.parent.gameObject.GetComponent<UISprite>().spriteName;
		if(ItemName != string.Empty){
			string num0 = " "+Localization.Get("ATK");
			string num1 = " "+Localization.Get("DEF");
			string num2 = " "+Localization.Get("STR");
			string num3 = " "+Localization.Get("VIT");
			string num4 = " "+Localization.Get("DEX");
			string num5 = " "+Localization.Get("HP");
			string num6 = " "+Localization.Get("SP");
			string num7 = " "+Localization.Get("CRIT");

			
			// int.Parse throws on a blank or non-numeric cell, so every listed column must hold an
			// integer.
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

			// Zero stats are set to null, and null adds nothing when concatenated, so those lines
			// are left out.
			if(Atk != 0 ){Atk0 = num0+" + "+Atk+"\n".ToString();}
			else{Atk0 = null;}

			if(Def != 0){Def0 = num1+" + "+Def+"\n".ToString();}
			else{Def0 = null;}

			if(Str != 0){Str0 = num2+" + "+Str+"\n".ToString();}
			else{Str0 = null;}

			if(Vit != 0){Vit0 = num3+" + "+Vit+"\n".ToString();}
			else{Vit0 = null;}

			if(Dex != 0){Dex0 = num4+" + "+Dex+"\n".ToString();}
			else{Dex0 = null;}

			if(Hp != 0){Hp0 = num5+" + "+Hp+"\n".ToString();}
			else{Hp0 = null;}

			if(Sp != 0){Sp0 = num6+" + "+Sp+"\n".ToString();}
			else{Sp0 = null;}

			if(Crit != 0){Crit0 = num7+" + "+Crit+"%\n".ToString();}
			else{Crit0 = null;}

			// Percentage bonuses reuse the ATK and DEF labels with a % suffix; the last line has
			// no newline.
			if(Atkp != 0){Atkp0 = num0+" + "+Atkp+"%\n".ToString();}
			else{Atkp0 = null;}

			if(Defp != 0){Defp0 = num1+" + "+Defp+"%".ToString();}
			else{Defp0 = null;}


			// NGUI colour tag; the title comes from the localization key made of the sprite name
			// plus "_T".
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
