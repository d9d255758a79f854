/*
 * Equips a weapon from a UI button. On click it stores the grandparent UISprite's sprite name as
 * DataManager.Weapon, has the scene's Weapon object re-read it through WeaponChange, updates the
 * CurrentItem preview and calls EqStatus. DataManager and the Weapon object are looked up on
 * enable and again after each click.
 */
using UnityEngine;

public class SetWeapon : MonoBehaviour {
	
    // Weapon
    public AudioClip UIWeapon;
    private DataManager DM;
    private GameObject Weapon;
    
    public GameObject CurrentItem;
    
	
	// Use this for initialization
	void OnEnable(){
		Refresh();
	}
	
	void Refresh(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		Weapon = GameObject.Find("Weapon");
	}
	
	void OnClick(){
		// Sound
		GetComponent<AudioSource>().PlayOneShot(UIWeapon);
		
		DM.Weapon = transform.parent.parent.GetComponent<UISprite>().spriteName;
        // If no active Weapon object was found at the last Refresh, only the data and the preview
        // change.
        if (Weapon != null)
        {
            Weapon.GetComponent<WeaponChange>().WeaponCheck();
        }
        CurrentItem.GetComponent<UISprite>().spriteName = DM.Weapon;
        CurrentItem.transform.FindChild("itemchild").gameObject.SetActive(false);
        CurrentItem.transform.FindChild("itemchild").gameObject.SetActive(true);
        DM.EqStatus();
		Refresh();
	}
}
