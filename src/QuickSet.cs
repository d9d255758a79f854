/*
 * Lets a slot named after an item make that item the current one. OnEnable shows the item sprite
 * named after this object. A click plays UIWeapon, stores that sprite name in
 * DataManager.CurrentItem and refreshes ItemBtn.
 */
using UnityEngine;

public class QuickSet : MonoBehaviour {

    public AudioClip UIWeapon;
    DataManager DM;
	// Use this for initialization
	void OnEnable () {
        transform.FindChild("item").GetComponent<UISprite>().spriteName = transform.name;
	
	}

    void OnClick()
    {
        GetComponent<AudioSource>().PlayOneShot(UIWeapon);
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        DM.CurrentItem = transform.FindChild("item").GetComponent<UISprite>().spriteName;
        GameObject.Find("ItemBtn").GetComponent<ItemBtn>().Refresh();
    }

}
