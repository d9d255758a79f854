/*
 * Shows in a shop grid only the items the player does not yet own. Refresh reads ownership flags
 * from DataManager and hides each named child whose flag is true. The inspector flags choose which
 * groups this grid holds: weapons (split by Axe, Dagger, Mace, Spear and Sword), Shield, Armor,
 * Helmet and Boot. Refresh runs on enable and is public, and afterwards the UIGrid component is
 * restarted.
 */
using UnityEngine;

public class ShopGrid : MonoBehaviour {
	DataManager DM;
	public bool Armor;
	public bool Boot;
	public bool Weapon;
	public bool Shield;
	public bool Helmet;
	
	public bool Axe;
	public bool Dagger;
	public bool Mace;
	public bool Spear;
	public bool Sword;
	
	// Use this for initialization
	void OnEnable () {
		Refresh();
	}
	
	public void Refresh () {
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		
		// The weapon sub-flags take effect only when Weapon is also set. Children are found by
		// exact name, so a renamed child makes FindChild return null and the call throw.
		if (Weapon){
			if (Axe){
				transform.FindChild("Axe1").gameObject.SetActive(!DM.Axe1);
				transform.FindChild("Axe5").gameObject.SetActive(!DM.Axe5);
			}
			if (Dagger){
				transform.FindChild("Dagger3").gameObject.SetActive(!DM.Dagger3);
				transform.FindChild("Dagger5").gameObject.SetActive(!DM.Dagger5);
			}
			if (Mace){
				transform.FindChild("Mace2").gameObject.SetActive(!DM.Mace2);
				transform.FindChild("Mace3").gameObject.SetActive(!DM.Mace3);
				transform.FindChild("Mace4").gameObject.SetActive(!DM.Mace4);
			}
			if (Spear){
				transform.FindChild("Spear2").gameObject.SetActive(!DM.Spear2);
				transform.FindChild("Spear3").gameObject.SetActive(!DM.Spear3);
			}
			if (Sword){
				transform.FindChild("Sword3").gameObject.SetActive(!DM.Sword3);
				transform.FindChild("Sword5").gameObject.SetActive(!DM.Sword5);
			}
		}
		if (Shield){
			transform.FindChild("Shield2").gameObject.SetActive(!DM.Shield2);
			transform.FindChild("Shield4").gameObject.SetActive(!DM.Shield4);
			transform.FindChild("Shield6").gameObject.SetActive(!DM.Shield6);
		}
		if (Armor){
			transform.FindChild("Armor2").gameObject.SetActive(!DM.Armor2);
			transform.FindChild("Armor3").gameObject.SetActive(!DM.Armor3);
			transform.FindChild("Armor5").gameObject.SetActive(!DM.Armor5);
			transform.FindChild("Armor6").gameObject.SetActive(!DM.Armor6);
		}
		if (Helmet){
			transform.FindChild("Helmet2").gameObject.SetActive(!DM.Helmet2);
			transform.FindChild("Helmet4").gameObject.SetActive(!DM.Helmet4);
			transform.FindChild("Helmet5").gameObject.SetActive(!DM.Helmet5);
		}
		if (Boot){
			transform.FindChild("Boot3").gameObject.SetActive(!DM.Boot3);
			transform.FindChild("Boot4").gameObject.SetActive(!DM.Boot4);
		}
		// Disabling and re-enabling the UIGrid re-runs its OnDisable and OnEnable callbacks after
		// children were shown or hidden.
		gameObject.GetComponent<UIGrid>().enabled = false;
		gameObject.GetComponent<UIGrid>().enabled = true;
	}
}
