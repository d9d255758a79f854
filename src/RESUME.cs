/*
 * Unpauses the game on click. It runs a garbage collection, restores timeScale to 1 and refreshes
 * ItemBtn when present. It then clears the PAUSE flag on Pausebutton's Pause component, plays that
 * component's button sound and hides this button's parent.
 */
using UnityEngine;

public class RESUME : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void OnClick()
    {
        System.GC.Collect();
        Time.timeScale = 1f;
        // Find returns null when ItemBtn is missing or inactive, so the refresh is skipped then.
        if (GameObject.Find("ItemBtn") != null)
        {
            GameObject.Find("ItemBtn").GetComponent<ItemBtn>().Refresh();
        }

        GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE = false;

        GameObject.Find("Pausebutton").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Pausebutton").GetComponent<Pause>().button);
        transform.parent.gameObject.SetActive(false);
    }
	
}
