/*
 * Equips a defensive item when its UI button is clicked. The item's sprite name is read from the
 * UISprite two levels up and written into the matching DataManager slot (Shield, Armor, Helmet or
 * Boots). The scene's body parts that carry ShieldChange are then told to re-read that slot, and
 * the CurrentItem preview is updated. Each flag is checked on its own, so more than one slot can
 * be set in one click. DataManager is found through the IORoot object on every enable and click,
 * and EqStatus runs after the change.
 */
using UnityEngine;

public class SetDefEq : MonoBehaviour {
	// Equip Controll
	GameObject DefEq;
    GameObject DefEq1;
    GameObject DefEq2;
    GameObject DefEq3;
    
    // Weapon
    public AudioClip UIWeapon;
    private DataManager DM;
    private GameObject Weapon;
    
    public GameObject CurrentItem;
    
    // Shield, Armor, Boot
    public bool Shield;
    public bool Armor;
    public bool Boot;
    public bool Helmet;
    
	// Use this for initialization
	void OnEnable(){
		Refresh();
	}
	
	void Refresh(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		DM.EqStatus();
	}
	
	void OnClick(){
		// Sound
		GetComponent<AudioSource>().PlayOneShot(UIWeapon);
		
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		
		if (Shield){
			DefEq = GameObject.Find("Shield");
			// The grandparent's sprite name is the item identifier. It must be stored before
			// DefEqcheck runs, because DefEqcheck reads the slot back from DataManager.
			DM.Shield = transform.parent.parent.GetComponent<UISprite>().spriteName;
            if (DefEq != null)
            {
                DefEq.GetComponent<ShieldChange>().DefEqcheck();
            }
			CurrentItem.GetComponent<UISprite>().spriteName = DM.Shield;
		}
		if (Armor){
			DefEq = GameObject.Find("Body");
            DM.Armor = transform.parent.parent.GetComponent<UISprite>().spriteName;
            if (DefEq != null)
            {
                DefEq.GetComponent<ShieldChange>().DefEqcheck();
            }
            CurrentItem.GetComponent<UISprite>().spriteName = DM.Armor;
		}
		if (Helmet){
			DefEq = GameObject.Find("Helmet");
            DM.Helmet = transform.parent.parent.GetComponent<UISprite>().spriteName;
            if (DefEq != null)
            {
                DefEq.GetComponent<ShieldChange>().DefEqcheck();
            }
            CurrentItem.GetComponent<UISprite>().spriteName = DM.Helmet;
		}
		if (Boot){
			DefEq = GameObject.Find("BootR");
            DefEq1 = GameObject.Find("BootRT");
            DefEq2 = GameObject.Find("BootL");
            DefEq3 = GameObject.Find("BootLT");
            DM.Boots = transform.parent.parent.GetComponent<UISprite>().spriteName;
            // All four boot parts are refreshed whenever BootR exists, so BootRT, BootL and BootLT
            // must exist alongside it.
            if (DefEq != null)
            {
                DefEq.GetComponent<ShieldChange>().DefEqcheck();
                DefEq1.GetComponent<ShieldChange>().DefEqcheck();
                DefEq2.GetComponent<ShieldChange>().DefEqcheck();
                DefEq3.GetComponent<ShieldChange>().DefEqcheck();
            }
            CurrentItem.GetComponent<UISprite>().spriteName = DM.Boots;
		}
        // Turning itemchild off and on again re-runs the OnDisable and OnEnable callbacks of its
        // components after the sprite change.
        CurrentItem.transform.FindChild("itemchild").gameObject.SetActive(false);
        CurrentItem.transform.FindChild("itemchild").gameObject.SetActive(true);
		// EqStatus runs here and again inside Refresh, so it is called twice per click.
		DM.EqStatus();
		Refresh();
	}
	
	void FixedUpdate () {
	
	}
}
