using UnityEngine;

public class Door : MonoBehaviour
{
    public Transform Target;
    public AudioClip buttonsound;
    private Ch_Joystick P0Componnet;
    private PopUpCustom Popup;
    public string Text;
    public Door()
    {
    }
    private void Start()
    {
        this.P0Componnet = GameObject.Find("Player").GetComponent<Ch_Joystick>();
        this.Popup = GameObject.Find("PopUpSign").GetComponent<PopUpCustom>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // The door the player entered last becomes the active one. On exit it is cleared only
            // if it is still this door, so overlapping doors don't cancel each other.
            this.P0Componnet.DoorAction = base.GetComponent<Door>();
            if (this.Text != string.Empty)
            {
                this.Popup.Popup(Localization.Get(this.Text));
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player") && this.P0Componnet.DoorAction == base.GetComponent<Door>())
        {
            this.P0Componnet.DoorAction = null;
        }
    }
    public void Enter()
    {
        GameObject.Find("Player").transform.position = this.Target.position;
        base.GetComponent<AudioSource>().PlayOneShot(this.buttonsound);
    }
}
