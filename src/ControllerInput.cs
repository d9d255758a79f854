/*
 * Turns controller actions into UI clicks. Each frame, for every enabled btn flag, it reads the
 * matching action from the Ch_Joystick on the object named Player and sends OnClick to
 * OnClickComponent. Start must find Player before Update reads CM.
 */
using UnityEngine;

public class ControllerInput : MonoBehaviour {
	Ch_Joystick CM;
	/// <summary>
	/// Gets the OnClick message through SendMessage, so an OnClick method on any script attached to
	/// it runs.
	/// </summary>
	public Component OnClickComponent;
	public bool btnA;
	public bool btnB;
	public bool btnX;
	public bool btnY;
	public bool btnPause;
	public bool btnL;
	public bool btnR;
	public bool btnU;
	public bool btnD;
	/// <summary>
	/// Used only by the four direction flags: it also sends OnClick on every frame the direction is
	/// held, not just on the frame it goes down.
	/// </summary>
	public bool Pressed;

	void Start () {
		CM = GameObject.Find ("Player").GetComponent<Ch_Joystick>();

	}

	void Update () {
		if(btnA==true){
			if(CM.playerInput.Jump.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
		}
		if(btnX==true){
			if(CM.playerInput.Attack.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
		}
		if(btnY==true){
			if(CM.playerInput.Fire.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
		}
		if(btnB==true){
			if(CM.playerInput.Defend.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
		}
		if(btnPause==true){
			if(CM.playerInput.PAUSE.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
		}
		if(btnL==true){
			if(CM.playerInput.Left.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
			// This check is separate from the WasPressed check above, so on the frame a press
			// begins, both can send OnClick.
			if(Pressed==true){
				if(CM.playerInput.Left.IsPressed){
					OnClickComponent.SendMessage("OnClick");
				}
			}
		}
		if(btnR==true){
			if(CM.playerInput.Right.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
			if(Pressed==true){
				if(CM.playerInput.Right.IsPressed){
					OnClickComponent.SendMessage("OnClick");
				}
			}
		}
		if(btnU==true){
			if(CM.playerInput.Up.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
			if(Pressed==true){
				if(CM.playerInput.Up.IsPressed){
					OnClickComponent.SendMessage("OnClick");
				}
			}
		}
		if(btnD==true){
			if(CM.playerInput.Down.WasPressed){
				OnClickComponent.SendMessage("OnClick");
			}
			if(Pressed==true){
				if(CM.playerInput.Down.IsPressed){
					OnClickComponent.SendMessage("OnClick");
				}
			}
		}

	}
}
