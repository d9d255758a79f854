/*
 * Shows an equipment drop only if the player does not already own it: check matches the given name
 * against a fixed list of item names and sets this object active exactly when the matching
 * DataManager flag is false. DM is cached in Awake, so check needs this component to have awoken
 * first.
 */
using UnityEngine;

public class CheckItem : MonoBehaviour {

	/// <summary>
	/// Found by the name IORoot; Awake throws if that object or its DataManager is missing.
	/// </summary>
	DataManager DM;
	void Awake(){
		DM = GameObject.Find ("IORoot").GetComponent<DataManager> ();
	}

	/// <summary>
	/// Every if runs independently with no else. Names are case-sensitive and must match exactly,
	/// so "axe3" matches nothing. An unknown, empty or null name, or a number past a category's
	/// range such as "Axe9", leaves the active state unchanged.
	/// </summary>
	public void check(string dropname){
		// Example: check("Axe1") with DM.Axe1 true deactivates this object; with it false the
		// object is activated, even if it was inactive before.
		if (dropname == "Axe1")
			gameObject.SetActive(!DM.Axe1);
		if (dropname == "Axe2")
			gameObject.SetActive(!DM.Axe2);
		if (dropname == "Axe3")
			gameObject.SetActive(!DM.Axe3);
		if (dropname == "Axe4")
			gameObject.SetActive(!DM.Axe4);
		if (dropname == "Axe5")
			gameObject.SetActive(!DM.Axe5);
		if (dropname == "Axe6")
			gameObject.SetActive(!DM.Axe6);
		if (dropname == "Axe7")
			gameObject.SetActive(!DM.Axe7);
		if (dropname == "Axe8")
			gameObject.SetActive(!DM.Axe8);
		///Dagger
		if (dropname == "Dagger1")
			gameObject.SetActive(!DM.Dagger1);
		// Axes, daggers, maces, spears, swords and boots each run from 1 to 8.
		if (dropname == "Dagger2")
			gameObject.SetActive(!DM.Dagger2);
		if (dropname == "Dagger3")
			gameObject.SetActive(!DM.Dagger3);
		if (dropname == "Dagger4")
			gameObject.SetActive(!DM.Dagger4);
		if (dropname == "Dagger5")
			gameObject.SetActive(!DM.Dagger5);
		if (dropname == "Dagger6")
			gameObject.SetActive(!DM.Dagger6);
		if (dropname == "Dagger7")
			gameObject.SetActive(!DM.Dagger7);
		if (dropname == "Dagger8")
			gameObject.SetActive(!DM.Dagger8);
		///Mace
		if (dropname == "Mace1")
			gameObject.SetActive(!DM.Mace1);
		if (dropname == "Mace2")
			gameObject.SetActive(!DM.Mace2);
		if (dropname == "Mace3")
			gameObject.SetActive(!DM.Mace3);
		if (dropname == "Mace4")
			gameObject.SetActive(!DM.Mace4);
		if (dropname == "Mace5")
			gameObject.SetActive(!DM.Mace5);
		if (dropname == "Mace6")
			gameObject.SetActive(!DM.Mace6);
		if (dropname == "Mace7")
			gameObject.SetActive(!DM.Mace7);
		if (dropname == "Mace8")
			gameObject.SetActive(!DM.Mace8);
		///Spear
		if (dropname == "Spear1")
			gameObject.SetActive(!DM.Spear1);
		if (dropname == "Spear2")
			gameObject.SetActive(!DM.Spear2);
		if (dropname == "Spear3")
			gameObject.SetActive(!DM.Spear3);
		if (dropname == "Spear4")
			gameObject.SetActive(!DM.Spear4);
		if (dropname == "Spear5")
			gameObject.SetActive(!DM.Spear5);
		if (dropname == "Spear6")
			gameObject.SetActive(!DM.Spear6);
		if (dropname == "Spear7")
			gameObject.SetActive(!DM.Spear7);
		if (dropname == "Spear8")
			gameObject.SetActive(!DM.Spear8);
		///Sword
		if (dropname == "Sword1")
			gameObject.SetActive(!DM.Sword1);
		if (dropname == "Sword2")
			gameObject.SetActive(!DM.Sword2);
		if (dropname == "Sword3")
			gameObject.SetActive(!DM.Sword3);
		if (dropname == "Sword4")
			gameObject.SetActive(!DM.Sword4);
		if (dropname == "Sword5")
			gameObject.SetActive(!DM.Sword5);
		if (dropname == "Sword6")
			gameObject.SetActive(!DM.Sword6);
		if (dropname == "Sword7")
			gameObject.SetActive(!DM.Sword7);
		if (dropname == "Sword8")
			gameObject.SetActive(!DM.Sword8);
		///Shield
		if (dropname == "Shield1")
			gameObject.SetActive(!DM.Shield1);
		if (dropname == "Shield2")
			gameObject.SetActive(!DM.Shield2);
		if (dropname == "Shield3")
			gameObject.SetActive(!DM.Shield3);
		if (dropname == "Shield4")
			gameObject.SetActive(!DM.Shield4);
		if (dropname == "Shield5")
			gameObject.SetActive(!DM.Shield5);
		if (dropname == "Shield6")
			gameObject.SetActive(!DM.Shield6);
		if (dropname == "Shield7")
			gameObject.SetActive(!DM.Shield7);
		if (dropname == "Shield8")
			gameObject.SetActive(!DM.Shield8);
		// Shields go up to 10, past the 8 of the weapon categories.
		if (dropname == "Shield9")
			gameObject.SetActive(!DM.Shield9);
		if (dropname == "Shield10")
			gameObject.SetActive(!DM.Shield10);
		///Armor
		if (dropname == "Armor1")
			gameObject.SetActive(!DM.Armor1);
		if (dropname == "Armor2")
			gameObject.SetActive(!DM.Armor2);
		if (dropname == "Armor3")
			gameObject.SetActive(!DM.Armor3);
		if (dropname == "Armor4")
			gameObject.SetActive(!DM.Armor4);
		if (dropname == "Armor5")
			gameObject.SetActive(!DM.Armor5);
		if (dropname == "Armor6")
			gameObject.SetActive(!DM.Armor6);
		if (dropname == "Armor7")
			gameObject.SetActive(!DM.Armor7);
		if (dropname == "Armor8")
			gameObject.SetActive(!DM.Armor8);
		// Armor has a ninth entry.
		if (dropname == "Armor9")
			gameObject.SetActive(!DM.Armor9);
		///Helmet
		if (dropname == "Helmet1")
			gameObject.SetActive(!DM.Helmet1);
		if (dropname == "Helmet2")
			gameObject.SetActive(!DM.Helmet2);
		if (dropname == "Helmet3")
			gameObject.SetActive(!DM.Helmet3);
		if (dropname == "Helmet4")
			gameObject.SetActive(!DM.Helmet4);
		if (dropname == "Helmet5")
			gameObject.SetActive(!DM.Helmet5);
		if (dropname == "Helmet6")
			gameObject.SetActive(!DM.Helmet6);
		if (dropname == "Helmet7")
			gameObject.SetActive(!DM.Helmet7);
		if (dropname == "Helmet8")
			gameObject.SetActive(!DM.Helmet8);
		// Helmets continue up to 11.
		if (dropname == "Helmet9")
			gameObject.SetActive(!DM.Helmet9);
		if (dropname == "Helmet10")
			gameObject.SetActive(!DM.Helmet10);
		if (dropname == "Helmet11")
			gameObject.SetActive(!DM.Helmet11);
		///Boots
		if (dropname == "Boot1")
			gameObject.SetActive(!DM.Boot1);
		if (dropname == "Boot2")
			gameObject.SetActive(!DM.Boot2);
		if (dropname == "Boot3")
			gameObject.SetActive(!DM.Boot3);
		if (dropname == "Boot4")
			gameObject.SetActive(!DM.Boot4);
		if (dropname == "Boot5")
			gameObject.SetActive(!DM.Boot5);
		if (dropname == "Boot6")
			gameObject.SetActive(!DM.Boot6);
		if (dropname == "Boot7")
			gameObject.SetActive(!DM.Boot7);
		// Last comparison; a name that matched none of the entries leaves the object as it was.
		if (dropname == "Boot8")
			gameObject.SetActive(!DM.Boot8);
	}

}
