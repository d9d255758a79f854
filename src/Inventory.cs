/*
 * Shows or hides the item entries under one inventory panel, so that only items the saved data
 * marks as owned are visible. Each panel is set to a category by its public flags. Refresh runs
 * every time the panel is enabled: it reads the DataManager on the IORoot object and copies each
 * per-item boolean onto the active state of the child with the matching name. Once the children
 * change, the grid component on the same object is switched off and on again.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {
	/// <summary>
	/// Looked up again on every Refresh rather than kept from the first call, so it points at
	/// whatever DataManager IORoot carries at that moment.
	/// </summary>
	DataManager DM;
	/// <summary>
	/// Category flags set per panel. Only the first true one in the order Weapon, Shield, Armor,
	/// Helmet, Boot is acted on, because Refresh tests them as one else-if chain.
	/// </summary>
	public bool Armor;
	public bool Boot;
	public bool Weapon;
	public bool Shield;
	public bool Helmet;
	/// <summary>
	/// Weapon subtype flags, read only when Weapon is true. Unlike the categories, each is tested
	/// on its own, so one panel can show several kinds at once, such as axes and swords together.
	/// </summary>
	public bool SW;//weapon type
	public bool SP;
	public bool AX;
	public bool MA;
	public bool DA;
	/// <summary>
	/// Runs on every activation, so reopening the panel picks up items gained since it was last
	/// shown.
	/// </summary>
	void OnEnable(){
		Refresh();
	}
	public void Refresh(){
		// Needs an object named IORoot carrying a DataManager, or this line throws before any
		// child is touched.
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		if(Weapon == true){
			// Each weapon kind has eight children named with the kind and a number from 1 to 8;
			// for example, the child Axe3 is shown exactly when DM.Axe3 is true.
			if(AX==true){
				transform.FindChild("Axe1").gameObject.SetActive(DM.Axe1);
				transform.FindChild("Axe2").gameObject.SetActive(DM.Axe2);
				transform.FindChild("Axe3").gameObject.SetActive(DM.Axe3);
				transform.FindChild("Axe4").gameObject.SetActive(DM.Axe4);
				transform.FindChild("Axe5").gameObject.SetActive(DM.Axe5);
				transform.FindChild("Axe6").gameObject.SetActive(DM.Axe6);
				transform.FindChild("Axe7").gameObject.SetActive(DM.Axe7);
				transform.FindChild("Axe8").gameObject.SetActive(DM.Axe8);
			}
			if(DA==true){
				transform.FindChild("Dagger1").gameObject.SetActive(DM.Dagger1);
				transform.FindChild("Dagger2").gameObject.SetActive(DM.Dagger2);
				transform.FindChild("Dagger3").gameObject.SetActive(DM.Dagger3);
				transform.FindChild("Dagger4").gameObject.SetActive(DM.Dagger4);
				transform.FindChild("Dagger5").gameObject.SetActive(DM.Dagger5);
				transform.FindChild("Dagger6").gameObject.SetActive(DM.Dagger6);
				transform.FindChild("Dagger7").gameObject.SetActive(DM.Dagger7);
				transform.FindChild("Dagger8").gameObject.SetActive(DM.Dagger8);
			}
			if(MA==true){
				transform.FindChild("Mace1").gameObject.SetActive(DM.Mace1);
				transform.FindChild("Mace2").gameObject.SetActive(DM.Mace2);
				transform.FindChild("Mace3").gameObject.SetActive(DM.Mace3);
				transform.FindChild("Mace4").gameObject.SetActive(DM.Mace4);
				transform.FindChild("Mace5").gameObject.SetActive(DM.Mace5);
				transform.FindChild("Mace6").gameObject.SetActive(DM.Mace6);
				transform.FindChild("Mace7").gameObject.SetActive(DM.Mace7);
				transform.FindChild("Mace8").gameObject.SetActive(DM.Mace8);
			}
			if(SP==true){
				transform.FindChild("Spear1").gameObject.SetActive(DM.Spear1);
				transform.FindChild("Spear2").gameObject.SetActive(DM.Spear2);
				transform.FindChild("Spear3").gameObject.SetActive(DM.Spear3);
				transform.FindChild("Spear4").gameObject.SetActive(DM.Spear4);
				transform.FindChild("Spear5").gameObject.SetActive(DM.Spear5);
				transform.FindChild("Spear6").gameObject.SetActive(DM.Spear6);
				transform.FindChild("Spear7").gameObject.SetActive(DM.Spear7);
				transform.FindChild("Spear8").gameObject.SetActive(DM.Spear8);
			}
			if(SW==true){
				transform.FindChild("Sword1").gameObject.SetActive(DM.Sword1);
				transform.FindChild("Sword2").gameObject.SetActive(DM.Sword2);
				transform.FindChild("Sword3").gameObject.SetActive(DM.Sword3);
				transform.FindChild("Sword4").gameObject.SetActive(DM.Sword4);
				transform.FindChild("Sword5").gameObject.SetActive(DM.Sword5);
				transform.FindChild("Sword6").gameObject.SetActive(DM.Sword6);
				transform.FindChild("Sword7").gameObject.SetActive(DM.Sword7);
				transform.FindChild("Sword8").gameObject.SetActive(DM.Sword8);
			}
			
		}else if(Shield == true){
			// Shields run from 1 to 10. A name with no matching child makes FindChild return null,
			// and the SetActive call after it throws.
			transform.FindChild("Shield1").gameObject.SetActive(DM.Shield1);
			transform.FindChild("Shield2").gameObject.SetActive(DM.Shield2);
			transform.FindChild("Shield3").gameObject.SetActive(DM.Shield3);
			transform.FindChild("Shield4").gameObject.SetActive(DM.Shield4);
			transform.FindChild("Shield5").gameObject.SetActive(DM.Shield5);
			transform.FindChild("Shield6").gameObject.SetActive(DM.Shield6);
			transform.FindChild("Shield7").gameObject.SetActive(DM.Shield7);
			transform.FindChild("Shield8").gameObject.SetActive(DM.Shield8);
			transform.FindChild("Shield9").gameObject.SetActive(DM.Shield9);
			transform.FindChild("Shield10").gameObject.SetActive(DM.Shield10);
		}else if(Armor == true){
			// Nine armor entries, numbered 1 to 9.
			transform.FindChild("Armor1").gameObject.SetActive(DM.Armor1);
			transform.FindChild("Armor2").gameObject.SetActive(DM.Armor2);
			transform.FindChild("Armor3").gameObject.SetActive(DM.Armor3);
			transform.FindChild("Armor4").gameObject.SetActive(DM.Armor4);
			transform.FindChild("Armor5").gameObject.SetActive(DM.Armor5);
			transform.FindChild("Armor6").gameObject.SetActive(DM.Armor6);
			transform.FindChild("Armor7").gameObject.SetActive(DM.Armor7);
			transform.FindChild("Armor8").gameObject.SetActive(DM.Armor8);
			transform.FindChild("Armor9").gameObject.SetActive(DM.Armor9);
		}else if(Helmet == true){
			// Eleven helmet entries, numbered 1 to 11, the largest set handled here.
			transform.FindChild("Helmet1").gameObject.SetActive(DM.Helmet1);
			transform.FindChild("Helmet2").gameObject.SetActive(DM.Helmet2);
			transform.FindChild("Helmet3").gameObject.SetActive(DM.Helmet3);
			transform.FindChild("Helmet4").gameObject.SetActive(DM.Helmet4);
			transform.FindChild("Helmet5").gameObject.SetActive(DM.Helmet5);
			transform.FindChild("Helmet6").gameObject.SetActive(DM.Helmet6);
			transform.FindChild("Helmet7").gameObject.SetActive(DM.Helmet7);
			transform.FindChild("Helmet8").gameObject.SetActive(DM.Helmet8);
			transform.FindChild("Helmet9").gameObject.SetActive(DM.Helmet9);
			transform.FindChild("Helmet10").gameObject.SetActive(DM.Helmet10);
			transform.FindChild("Helmet11").gameObject.SetActive(DM.Helmet11);
		}else if(Boot == true){
			// Eight boot entries, numbered 1 to 8.
			transform.FindChild("Boot1").gameObject.SetActive(DM.Boot1);
			transform.FindChild("Boot2").gameObject.SetActive(DM.Boot2);
			transform.FindChild("Boot3").gameObject.SetActive(DM.Boot3);
			transform.FindChild("Boot4").gameObject.SetActive(DM.Boot4);
			transform.FindChild("Boot5").gameObject.SetActive(DM.Boot5);
			transform.FindChild("Boot6").gameObject.SetActive(DM.Boot6);
			transform.FindChild("Boot7").gameObject.SetActive(DM.Boot7);
			transform.FindChild("Boot8").gameObject.SetActive(DM.Boot8);
		}
		// The grid is turned off and on after the active states change, so any work it does on
		// enable sees the new set of visible children.
		gameObject.GetComponent<UIGrid>().enabled=false;
		gameObject.GetComponent<UIGrid>().enabled=true;
	}
}
