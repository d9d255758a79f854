/*
 * On click, resets the equipped helmet to Helmet0 and shows it on the grandparent UISprite. It
 * then refreshes the helmet slot, the item name and description labels, and DataManager's
 * equipment stats.
 */
using UnityEngine;

public class Headoff : MonoBehaviour {

    DataManager DM;
    public AudioClip UIWeapon;
    void OnClick()
    {
        GetComponent<AudioSource>().PlayOneShot(UIWeapon);
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        DM.Helmet = "Helmet0";
        transform.parent.parent.GetComponent<UISprite>().spriteName = DM.Helmet;
        GameObject.Find("Helmet").GetComponent<ShieldChange>().DefEqcheck();
        transform.parent.FindChild("itemName").GetComponent<itemTitle>().Refresh();
        transform.parent.FindChild("itemDesc").GetComponent<itemDesc>().Refresh();
        DM.EqStatus();
    }
}
