/*
 * Lets the L1 and R1 shoulder buttons step through eight UI toggles arranged in a ring. Each frame
 * it finds the first toggle, in order O1 to O8, whose value is on. It then moves to the previous
 * toggle on L1 or the next on R1, playing that toggle's button sound and switching it on.
 */
using UnityEngine;

public class L1R1Button : MonoBehaviour {
public GameObject O1;
public GameObject O2;
public GameObject O3;
public GameObject O4;
public GameObject O5;
public GameObject O6;
public GameObject O7;
public GameObject O8;
	/// <summary>
	/// Fetched from the Player object in Start; its playerInput supplies the shoulder button
	/// states.
	/// </summary>
	Ch_Joystick CM;
	// Use this for initialization
	void Start () {
		CM = GameObject.Find("Player").GetComponent<Ch_Joystick>();
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first toggle found on is used, and L1 wins if both buttons register in the same
		// frame. With no toggle on, nothing happens. For example, with O3 on, pressing R1 turns on
		// O4.
		if(O1.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				// The ring wraps, so L1 from O1 goes to O8.
				O8.GetComponent<ButtonSound>().OnClick();
				O8.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O2.GetComponent<ButtonSound>().OnClick();
				O2.GetComponent<UIToggle>().value = true;
			}
		}else if(O2.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O1.GetComponent<ButtonSound>().OnClick();
				O1.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O3.GetComponent<ButtonSound>().OnClick();
				O3.GetComponent<UIToggle>().value = true;
			}
		}else if(O3.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O2.GetComponent<ButtonSound>().OnClick();
				O2.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O4.GetComponent<ButtonSound>().OnClick();
				O4.GetComponent<UIToggle>().value = true;
			}
		}else if(O4.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O3.GetComponent<ButtonSound>().OnClick();
				O3.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O5.GetComponent<ButtonSound>().OnClick();
				O5.GetComponent<UIToggle>().value = true;
			}
		}else if(O5.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O4.GetComponent<ButtonSound>().OnClick();
				O4.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O6.GetComponent<ButtonSound>().OnClick();
				O6.GetComponent<UIToggle>().value = true;
			}
		}else if(O6.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O5.GetComponent<ButtonSound>().OnClick();
				O5.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O7.GetComponent<ButtonSound>().OnClick();
				O7.GetComponent<UIToggle>().value = true;
			}
		}else if(O7.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O6.GetComponent<ButtonSound>().OnClick();
				O6.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				O8.GetComponent<ButtonSound>().OnClick();
				O8.GetComponent<UIToggle>().value = true;
			}
		}else if(O8.GetComponent<UIToggle>().value){
			if(CM.playerInput.L1.WasPressed){
				O7.GetComponent<ButtonSound>().OnClick();
				O7.GetComponent<UIToggle>().value = true;
			}else if(CM.playerInput.R1.WasPressed){
				// R1 from O8 wraps back to O1.
				O1.GetComponent<ButtonSound>().OnClick();
				O1.GetComponent<UIToggle>().value = true;
			}
		}
	}
}
