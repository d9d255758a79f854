/*
 * On click, stores the sprite name of the grandparent UISprite as DataManager.CurrentItem and
 * shows it on the CurrentItem preview. It then toggles itemchild so that its components' enable
 * callbacks run again.
 */
using UnityEngine;

public class SetPotions : MonoBehaviour {
	
    // Weapon
    public AudioClip UIWeapon;
    private DataManager DM;
    
    public GameObject CurrentItem;
	
	void OnClick(){
		// Sound
		GetComponent<AudioSource>().PlayOneShot(UIWeapon);
		
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		DM.CurrentItem = transform.parent.parent.GetComponent<UISprite>().spriteName;
		CurrentItem.GetComponent<UISprite>().spriteName = DM.CurrentItem;
        CurrentItem.transform.FindChild("itemchild").gameObject.SetActive(false);
        CurrentItem.transform.FindChild("itemchild").gameObject.SetActive(true);
	}
}
