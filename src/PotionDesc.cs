/*
 * On enable, fills this UILabel with the localized description of the item shown by the
 * grandparent's UISprite.
 */
using UnityEngine;

public class PotionDesc : MonoBehaviour {

	// Use this for initialization
    void OnEnable()
    {
        string id;
        string text;

        // An empty sprite name leaves the label unchanged, while the placeholder names blank and
        // blank0 clear it.
        if (transform.parent.parent.gameObject.GetComponent<UISprite>().spriteName != string.Empty)
        {
            if (transform.parent.parent.gameObject.GetComponent<UISprite>().spriteName != "blank" && transform.parent.parent.gameObject.GetComponent<UISprite>().spriteName != "blank0")
            {
                id = transform.parent.parent.gameObject.GetComponent<UISprite>().spriteName;
                // The description key is the sprite name plus _D, so sprite X reads key X_D.
                text = Localization.Get(id + "_D");
                gameObject.GetComponent<UILabel>().text = text;
            }
            else
            {
                gameObject.GetComponent<UILabel>().text = string.Empty;
            }
        }
    }

}
