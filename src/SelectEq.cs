/*
 * Represents one equipment choice. OnEnable shows the sprite named after this object and caches
 * the preview sprite under SelectedItem. Choosing it copies its sprite name into that preview,
 * plays a click and restarts the preview child.
 */
using UnityEngine;

public class SelectEq : MonoBehaviour {
    public GameObject SelectedItem;
    public AudioClip button;

    UISprite item1;
    UISprite item0;
    GameObject child0;

    AudioSource Audio0;
    void OnEnable()
    {
        transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = transform.name;
        item0 = transform.FindChild("Sprite").GetComponent<UISprite>();
        item1 = SelectedItem.transform.FindChild("Sprite").FindChild("item").GetComponent<UISprite>();

        child0 = SelectedItem.transform.FindChild("Sprite").gameObject;

        Audio0 = GetComponent<AudioSource>();

    }

    void OnHover(bool isOver)
    {
        // With mouse control, hover is ignored and selection happens on click; other schemes
        // select on hover-in only.
        if (isOver && UICamera.currentScheme != UICamera.ControlScheme.Mouse)
        {
            Refresh();  
        }
    }

    void Refresh()
    {
        Audio0.PlayOneShot(button, 0.3f);
        // Activating first makes sure the child is on. The off-and-on pair then re-runs its enable
        // logic after the sprite changes, even if it was already active.
        child0.SetActive(true);
        item1.spriteName = item0.spriteName;
        child0.SetActive(false);
        child0.SetActive(true);          
    }

    void OnClick()
    {
        // Clicking the choice already shown does nothing; hover has no such check and refreshes
        // every time.
        if (item1.spriteName != item0.spriteName)
        {
            Refresh();
        }
    }
}
