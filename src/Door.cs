using UnityEngine;

public class Door : MonoBehaviour
{
    public Transform Target;
    public AudioClip buttonsound;
    private Ch_Joystick P0Componnet;
    private PopUpCustom Popup;
    public string Text;
    private void Start()
    {
        P0Componnet = GameObject.Find("Player").GetComponent<Ch_Joystick>();
        Popup = GameObject.Find("PopUpSign").GetComponent<PopUpCustom>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // The door the player entered last becomes the active one. On exit it is cleared only
            // if it is still this door, so overlapping doors don't cancel each other.
            P0Componnet.DoorAction = GetComponent<Door>();
            if (Text != string.Empty)
            {
                Popup.Popup(Localization.Get(Text));
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player") && P0Componnet.DoorAction == GetComponent<Door>())
        {
            P0Componnet.DoorAction = null;
        }
    }
    public void Enter()
    {
        GameObject.Find("Player").transform.position = Target.position;
        GetComponent<AudioSource>().PlayOneShot(buttonsound);
    }
}
