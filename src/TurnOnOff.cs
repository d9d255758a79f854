/*
 * Lets the player open a menu at this spot. While the player is inside the trigger, this component
 * is the player's StoreAction, and OnMenu pauses the game and shows UIRoot's child named MenuName.
 */
using UnityEngine;

public class TurnOnOff : MonoBehaviour {
	public GameObject UIRoot;
	public string MenuName;
	Ch_Joystick P0Componnet;
	void Start(){
		P0Componnet = GameObject.Find("Player").GetComponent<Ch_Joystick>();
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("Player")){
			P0Componnet.StoreAction = GetComponent<TurnOnOff>();

		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.CompareTag("Player")){
			// Clears only its own entry, so leaving one zone leaves an overlapping zone that
			// registered later in place.
			if (P0Componnet.StoreAction == GetComponent<TurnOnOff>()){
				P0Componnet.StoreAction = null;
			}
		}
	}
	public void OnMenu(){
		// Does nothing while the game is already paused.
		if (GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE == false){
			GameObject.Find("Pausebutton").GetComponent<Pause>().GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Pausebutton").GetComponent<Pause>().button);
			GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE = true;
			UIRoot.transform.FindChild(MenuName).gameObject.SetActive(true);
		}
	}
}
