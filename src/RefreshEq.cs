/*
 * Keeps one equipment slot sprite in step with DataManager, choosing the field by this object's
 * name. It then refreshes an optional description and title found under itemchild. Awake caches
 * the references so that Refresh can run from both OnEnable and Start.
 */
using UnityEngine;

public class RefreshEq : MonoBehaviour {


    public DataManager DM;


    itemDesc ID;
    itemTitle IT;
  

    void Awake()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        // itemchild is optional; without it, ID and IT stay null and their refreshes are skipped.
        if (transform.FindChild("itemchild") != null)
        {
            ID = transform.FindChild("itemchild").FindChild("itemDesc").GetComponent<itemDesc>();
            IT = transform.FindChild("itemchild").FindChild("itemName").GetComponent<itemTitle>();
        } 
    }

	// Use this for initialization
	void Start () {
        Refresh();
	}
    void OnEnable() {
        // OnEnable runs before Start, so the first activation refreshes twice and later
        // activations refresh once.
        Refresh();
    }
    void Refresh() {
        // An object name not listed below leaves the sprite unchanged but still refreshes ID and
        // IT.
        if (gameObject.name == "Armor00")
        {
            GetComponent<UISprite>().spriteName = DM.Armor;
        }

        if (gameObject.name == "Weapon00")
        {
            GetComponent<UISprite>().spriteName = DM.Weapon;
        }

        if (gameObject.name == "Shield00")
        {
            GetComponent<UISprite>().spriteName = DM.Shield;
        }

        if (gameObject.name == "Boots00")
        {
            GetComponent<UISprite>().spriteName = DM.Boots;
        }
        if (gameObject.name == "Helmet00")
        {
            GetComponent<UISprite>().spriteName = DM.Helmet;
        }

        if (gameObject.name == "potion00")
        {
            // With no current item the slot shows blank0, a name that PotionDesc treats as empty.
            if (DM.CurrentItem != string.Empty)
            {
                GetComponent<UISprite>().spriteName = DM.CurrentItem;
            }
            else
            {
                GetComponent<UISprite>().spriteName = "blank0";
            }
        }

        if (ID != null)
        {
            ID.Refresh();
        }

        if (IT != null)
        {
            IT.Refresh();
        }
    }
}
