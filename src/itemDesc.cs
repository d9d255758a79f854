/*
 * Builds a localized item description in this object's UILabel from the sprite name on its
 * grandparent UISprite. That name is both the row key into the itemdata table and the prefix of
 * the localized description key. Each nonzero stat becomes one line and zero stats are dropped,
 * followed by an element line and the description, all wrapped in NGUI color tags.
 */
using UnityEngine;
using System.Xml.Serialization;
using GoogleFu;

public class itemDesc : MonoBehaviour 
{
	private int Atk;
	private string Atk0;
	
	private int Def;
	private string Def0;
	
	private int Str;
	private string Str0;
	
	private int Vit;
	private string Vit0;
	
	private int Dex;
	private string Dex0;
	
	private int Hp;
	private string Hp0;
	
	private int Sp;
	private string Sp0;
	
	private int Crit;
	private string Crit0;
	
	private int Atkp;
	private string Atkp0;
	
	private int Defp;
	private string Defp0;

	private itemdata itemstats;
	private int prop;
	private UISprite Sprite0;
	private UILabel Label0;
	
	
	void OnEnable () 
	{
		Refresh();
	}

	public void Refresh () 
	{

		Sprite0=transform.parent.parent.gameObject.GetComponent<UISprite>();
		Label0=this.gameObject.GetComponent<UILabel>();
		itemstats = itemdata.Instance;
		
		
		// Empty and blank sprite names mean an empty slot, and in that case the label keeps
		// whatever text it had before.
		if(Sprite0.spriteName!=string.Empty&&Sprite0.spriteName!="blank"&&Sprite0.spriteName!="blank0")
		{
			string shead=Sprite0.spriteName;
			string textdesc=Localization.Get(shead+"_D");
			string ATKL=Localization.Get("ATK");
			string DEFL=Localization.Get("DEF");
			string STRL=Localization.Get("STR");
			string VITL=Localization.Get("VIT");
			string DEXL=Localization.Get("DEX");
			string HPL=Localization.Get("HP");
			string SPL=Localization.Get("SP");
			string CRITL=Localization.Get("CRIT");
			
			// Every stat field is parsed as an int, so a field with non-numeric text makes
			// int.Parse throw here.
			Atk=int.Parse(itemstats.GetRow(shead)._atk);
			Def=int.Parse(itemstats.GetRow(shead)._def);
			Str=int.Parse(itemstats.GetRow(shead)._str);
			Vit=int.Parse(itemstats.GetRow(shead)._vit);
			Dex=int.Parse(itemstats.GetRow(shead)._dex);
			Hp=int.Parse(itemstats.GetRow(shead)._hp);
			Sp=int.Parse(itemstats.GetRow(shead)._sp);
			Crit=int.Parse(itemstats.GetRow(shead)._crit);
			Atkp=int.Parse(itemstats.GetRow(shead)._atkp);
			Defp=int.Parse(itemstats.GetRow(shead)._defp);
			prop=int.Parse(itemstats.GetRow(shead)._prop);
			// A prop of 1 to 4 selects one colored element line; any other value adds nothing.
			string propp=(prop==1)?"[ff0000]"+Localization.Get("fire")+"[-]\n":(prop==2)?"[ffe400]"+Localization.Get("elec")+"[-]\n":(prop==3)?"[0000ff]"+Localization.Get("ice")+"[-]\n":(prop==4)?"[eb5e00]"+Localization.Get("land")+"[-]\n":string.Empty;
			// A null for a zero stat adds nothing when concatenated, so Atk 5 with Def 0 yields
			// only the localized "ATK + 5" line.
			Atk0=(Atk!=0)?ATKL+" + "+Atk+"\n":null;
			Def0=(Def!=0)?DEFL+" + "+Def+"\n":null;
			Str0=(Str!=0)?STRL+" + "+Str+"\n":null;
			Vit0=(Vit!=0)?VITL+" + "+Vit+"\n":null;
			Dex0=(Dex!=0)?DEXL+" + "+Dex+"\n":null;
			Hp0=(Hp!=0)?HPL+" + "+Hp+"\n":null;
			Sp0=(Sp!=0)?SPL+" + "+Sp+"\n":null;
			Crit0=(Crit!=0)?CRITL+" + "+Crit+"%\n":null;
			Atkp0=(Atkp!=0)?ATKL+" + "+Atkp+"%\n":null;
			Defp0=(Defp!=0)?DEFL+" + "+Defp+"%\n":null;
			
			
		Label0.color=Color.white;
		string tempc="[000000]"+Atk0+Def0+Str0+Vit0+Dex0+Hp0+Sp0+Crit0+Atkp0+Defp0+"[-]"+propp+"[000000]"+textdesc+"[-]";
		Label0.text=tempc;
		}
		
	}

	
}
