/*
 * Fills the UILabel on this object with one player stat from DataManager, choosing the stat by the
 * GameObject's name, such as STR, HP or PEN. Refresh runs on Start, on enable and every
 * FixedUpdate, and finds DataManager again on each call so the label tracks live values.
 */
using UnityEngine;
using System.Xml.Serialization;

public class getstatus : MonoBehaviour 
{
	private DataManager DM;

	void Start () 
	{
		Refresh();
	}

	void OnEnable () 
	{
		Refresh();
	}
 
	public void Refresh () 
	{
		DM=GameObject.Find("IORoot").GetComponent<DataManager>();

		if(this.gameObject.name == "STR")
		{
			// Base stat and item bonus are shown side by side, e.g. STR 10 with iSTR 3 reads "10 +
			// 3".
			this.GetComponent<UILabel>().text = DM.STR+" + "+DM.iSTR;
		}
		if(this.gameObject.name == "VIT")
		{
			this.GetComponent<UILabel>().text = DM.VIT+" + "+DM.iVIT;
		}
		if(this.gameObject.name == "DEX")
		{
			this.GetComponent<UILabel>().text = DM.DEX+" + "+DM.iDEX;
		}
		if(this.gameObject.name == "HP")
		{
			this.GetComponent<UILabel>().text = DM.rHP+"";
		}
		if(this.gameObject.name == "SP")
		{
			this.GetComponent<UILabel>().text = DM.rSP+"";
		}
		if(this.gameObject.name == "ATK")
		{
			this.GetComponent<UILabel>().text = DM.rATK+"";
		}
		if(this.gameObject.name == "DEF")
		{
			this.GetComponent<UILabel>().text = DM.rDEF+"";
		}					
		if(this.gameObject.name == "CRIT")
		{
			this.GetComponent<UILabel>().text = DM.rCrit+"%";
		}	
		if(this.gameObject.name == "PEN")
		{
			// The "#,0" format adds digit grouping with no decimals, so 12345 shows as 12,345 in
			// cultures that group with commas.
			this.GetComponent<UILabel>().text = DM.PEN.ToString("#,0");
		}	
	}
	void FixedUpdate () 
	{
		Refresh();
	}
}
