/*
 * Sets this UILabel to a fixed Korean message for what the player is doing. It polls the player's
 * PlayMaker movement state machine every fixed step. Start caches that state machine from the
 * Player object's Ch_Joystick.
 */
using UnityEngine;

public class PlayerTalk : MonoBehaviour {
    public GameObject P0;

    HutongGames.PlayMaker.Fsm P00;
	// Use this for initialization
	void Start () {
        P0 = GameObject.Find("Player");
        P00 = P0.GetComponent<Ch_Joystick>().Movementfsm.Fsm;

    }
    void FixedUpdate()
    {
        // The checks run in order and each one overwrites the text, so later matches win. A true
        // Jumping flag replaces the stand or move text, and the attack, roll, hit, guard and dead
        // states replace the jump text. If nothing matches, the previous text stays.
        if (P00.ActiveStateName == "Stand")
        {
            gameObject.GetComponent<UILabel>().text = "서있음!";
        }

        if (P00.ActiveStateName == "Leftgo" || P00.ActiveStateName == "Rightgo")
        {
            gameObject.GetComponent<UILabel>().text = "이동중!";
        }

        // Jumping is a separate FSM bool rather than a state name, so it can be true alongside any
        // state.
        if (P0.GetComponent<Ch_Joystick>().Movementfsm.FsmVariables.GetFsmBool("Jumping").Value)
        {
            gameObject.GetComponent<UILabel>().text = "점프!";
        }

        if (P00.ActiveStateName == "Mace" || P00.ActiveStateName == "Dagger" || P00.ActiveStateName == "Sword"
            || P00.ActiveStateName == "Spear" || P00.ActiveStateName == "Axe")
        {
            gameObject.GetComponent<UILabel>().text = "공격!";
        }

        if (P00.ActiveStateName == "Left Roll" || P00.ActiveStateName == "Right Roll")
        {
            gameObject.GetComponent<UILabel>().text = "구른다!";
        }

        if (P00.ActiveStateName == "AttackedState")
        {
            gameObject.GetComponent<UILabel>().text = "아야!";
        }
        if (P00.ActiveStateName == "DefMode")
        {
            gameObject.GetComponent<UILabel>().text = "막는중!";
        }
        if (P00.ActiveStateName == "Dead")
        {
            gameObject.GetComponent<UILabel>().text = "으앙 쥬금ㅠㅠ";
        }
       
       

    }
    


}
