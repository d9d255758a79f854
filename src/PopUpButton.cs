/*
 * Shows a localized message on a shared sign and optionally plays ButtonSound. BigSign picks the
 * sign object, PopUpSignB or PopUpSign. It pops automatically on enable or start, and, when
 * triggerEvent is set, when the player enters. While the player is inside, the player's
 * Ch_Joystick.PopAction refers to this button.
 */
using UnityEngine;

public class PopUpButton : MonoBehaviour {

    public bool AutoStart;
    public bool AutoEnable;
    public bool BigSign;

    public bool triggerEvent;


    public string Text;

    public AudioClip ButtonSound;

    PopUpCustom Popup;
    Ch_Joystick P0Componnet;
    PopUpButton PB;

    AudioSource AD;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player") && triggerEvent)
        {
            Pop();
            P0Componnet.PopAction = PB;
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        // Clears PopAction only if it still names this button, so leaving one trigger does not
        // clear a button entered later.
        if (other.gameObject.CompareTag("Player") && P0Componnet.PopAction == PB)
        {
            P0Componnet.PopAction = null;
        }
    }

	void Start () {
        if (AutoStart)
        {
            Pop();
        }
	}

    /// <summary>
    /// OnEnable runs before Start, so with both AutoEnable and AutoStart set, the first activation
    /// pops twice.
    /// </summary>
    void OnEnable()
    {
        PB = gameObject.GetComponent<PopUpButton>();
        P0Componnet = GameObject.Find("Player").GetComponent<Ch_Joystick>();
        // Without an AudioSource, AD stays null and Pop skips the sound.
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            AD = gameObject.GetComponent<AudioSource>();
        }

        if (BigSign)
        {
            Popup = GameObject.Find("PopUpSignB").GetComponent<PopUpCustom>();
        }
        else
        {
            Popup = GameObject.Find("PopUpSign").GetComponent<PopUpCustom>();
        }
        if (AutoEnable)
        {
            Pop();
        }
        
    }
    public void Pop()
    {
        // Text is a localization key, not the text that is shown.
        Popup.Popup(Localization.Get(Text));
        
        if (AD != null)
        {
            AD.PlayOneShot(ButtonSound);
        }
    
    }
	
}
