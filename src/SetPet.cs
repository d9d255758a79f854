/*
 * Drives a pet object that the player can act on while inside its trigger. On entering, the object
 * registers itself as the player's Ch_Joystick.SetPetAction. On exit or disable it clears that
 * reference, but only if it still points here. Set records the pet number in DataManager and, for
 * pickups (isGet), marks pets 1 to 5 as owned and hides the object. It also refreshes the HomePet
 * and Pets displays when they are present.
 */
using UnityEngine;

public class SetPet : MonoBehaviour {
	private DataManager DM;
	private Ch_Joystick P0Componnet;
	public int PetN;
	public bool isGet;
	
	void OnEnable(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		// A pickup whose pet is already owned hides itself at once, so it cannot be collected
		// twice. A PetN outside 1 to 5 leaves it visible.
		if (isGet){
			if (PetN == 1 && DM.Pet1){
				gameObject.SetActive(false);
			}else if (PetN == 2 && DM.Pet2){
				gameObject.SetActive(false);
			}else if (PetN == 3 && DM.Pet3){
				gameObject.SetActive(false);
			}else if (PetN == 4 && DM.Pet4){
				gameObject.SetActive(false);
			}else if (PetN == 5 && DM.Pet5){
				gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// The Player is looked up in Awake so that the trigger and OnDisable callbacks can use
	/// P0Componnet.
	/// </summary>
	void Awake(){
		P0Componnet = GameObject.Find("Player").GetComponent<Ch_Joystick>();
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.CompareTag("Player")){
			P0Componnet.SetPetAction = GetComponent<SetPet>();	
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.CompareTag("Player")){
			if (P0Componnet.SetPetAction == gameObject.GetComponent<SetPet>()){
				P0Componnet.SetPetAction = null;
			}
		}
	}
	
	void OnDisable(){
		if (gameObject.GetComponent<SetPet>() != null && P0Componnet.SetPetAction == gameObject.GetComponent<SetPet>()){
			P0Componnet.SetPetAction = null;
		}
		// PopAction is cleared too when a PopUpButton on this object is the player's current pop
		// action.
		if (gameObject.GetComponent<PopUpButton>() != null && P0Componnet.PopAction == gameObject.GetComponent<PopUpButton>()){
			P0Componnet.PopAction = null;
		}
	}
	
	public void Set(){
		DM.PetN = PetN;
		if (isGet){
			if (PetN == 1){
				DM.Pet1 = true;
			}else if (PetN == 2){
				DM.Pet2 = true;
			}else if (PetN == 3){
				DM.Pet3 = true;
			}else if (PetN == 4){
				DM.Pet4 = true;
			}else if (PetN == 5){
				DM.Pet5 = true;
			}			
		}
		if (GameObject.Find("HomePet") != null){
			GameObject.Find("HomePet").GetComponent<HomePet>().Refresh();
		}
		if (GameObject.Find("Pets") != null){
			GameObject.Find("Pets").GetComponent<PetOnOff>().Refresh();			
		}
		P0Componnet.SetPetAction = null;
		if (isGet){		
			gameObject.SetActive(false);
		}
	}
}
