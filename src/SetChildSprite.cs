/*
 * Acts as an equipment choice button whose sprite child is named item. OnEnable shows the sprite
 * named after this object. Selecting it copies that name into SelectedItem's preview sprite, plays
 * a click through this object's AudioSource and restarts the preview.
 */
using UnityEngine;

public class SetChildSprite : MonoBehaviour {
    public GameObject SelectedItem;
    public AudioClip button;
    GameObject child0;

    UISprite item1;
    UISprite item0;
    // Use this for initialization
    void OnEnable()
    {
        transform.FindChild("item").GetComponent<UISprite>().spriteName = transform.name;
        item0 = transform.FindChild("item").GetComponent<UISprite>();
        item1 = SelectedItem.transform.FindChild("Sprite").FindChild("item").GetComponent<UISprite>();

        child0 = SelectedItem.transform.FindChild("Sprite").gameObject;

      
    }

    void OnHover(bool isOver)
    {
        // Mouse users select by click only; others on hover-in.
        if (isOver && UICamera.currentScheme != UICamera.ControlScheme.Mouse)
        {
            Refresh();
        }
    }

    void Refresh()
    {
        GetComponent<AudioSource>().PlayOneShot(button, 0.3f);

        // The off-and-on pair re-runs the preview's enable logic with the new sprite, even when it
        // was already active.
        child0.SetActive(true);
        item1.spriteName = item0.spriteName;
        child0.SetActive(false);
        child0.SetActive(true);
        
    }

    void OnClick()
    {
        // A click on the choice already shown is ignored, so the sound is not repeated.
        if (item1.spriteName != item0.spriteName)
        {
            Refresh();
        }
    }


}
