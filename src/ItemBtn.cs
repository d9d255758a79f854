/*
 * Drives the quick-use item button: it shows the selected consumable and its count from the shared
 * DataManager, uses it on click, and scales itself to the controller size setting. Awake caches
 * components and the button's original layout. Refresh then maps DM.CurrentItem to a sprite, count
 * and item type, falling back to Whenblank when nothing is selected. Change rescales from the
 * cached layout each time the button is enabled.
 */
using UnityEngine;

public class ItemBtn : MonoBehaviour {
	public GameObject Cooldown;
	public int CurrentitemN;
	/// <summary>
	/// Set to 1 for potions, to 2 for bombs and the Throw item, and to 0 when the name is unknown
	/// or nothing is left.
	/// </summary>
	public int itemType;
	public int HealAmout;
	public float OffX;
	public float OffY;

	Vector2 anchorPosition;
	Vector2 buttonSize;

	UISprite itemSprite;
	UILabel itemN;

	DataManager DM;
	public AudioClip Drink;

	public GameObject P0;
	public GameObject Throwing;
	public GameObject withClick;

	Vector3 btnPos;
	UISprite itembtnSprite;
	UISprite itemTypeSprite;
	UILabel itemNum;
	int btnsize;
	int typesize;
	int labelsize;

	public Camera ControllerCam;
	Rect CamRect;
	Pause PP;

	UIToggle WT;
	UISprite WS;
	public bool CanUse;
	void Awake () {
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		itemSprite = transform.FindChild("itemType").GetComponent<UISprite>();
		itemN = transform.FindChild("itemNum").GetComponent<UILabel>();
		Cooldown.GetComponent<UISlider>().value = 0;
		P0 = GameObject.Find ("Player");
		
		itemTypeSprite = transform.FindChild("itemType").GetComponent<UISprite>();
		itemNum = transform.FindChild("itemNum").GetComponent<UILabel>();
		itembtnSprite = GetComponent<UISprite>();
		// The original position and sizes are stored once so that Change always scales from them.
		// For example, a 100 pixel button at size 0.75 becomes 75, and a later call at 1 restores
		// 100 instead of compounding.
		btnPos = transform.localPosition;
		btnsize = itembtnSprite.height;
		typesize = itemTypeSprite.height;
		labelsize = itemNum.fontSize;
		// Clamps the size: 0 or below becomes 1, and a value above 0 but under 0.5 becomes 0.5. So
		// 0.3 turns into 0.5, while 0.8 stays.
		if(DM.ControllerSize <=0){
			DM.ControllerSize = 1;
		}
		if(DM.ControllerSize < 0.5f){
			DM.ControllerSize = 0.5f;
		}
		Refresh ();
		PP = GameObject.Find("Pausebutton").GetComponent<Pause>();
		WT = withClick.GetComponent<UIToggle>();
		WS = withClick.GetComponent<UISprite>();
	}
	
	void OnEnable(){
		CanUse = true;
		Change();
	}

	public void Change(){
		if(DM != null){
			// The camera viewport keeps full width from the bottom-left corner and uses
			// ControllerSize as its height fraction, so 0.5 covers the lower half of the screen.
			ControllerCam.rect = new Rect(0,0,1,DM.ControllerSize);
			transform.localPosition = btnPos * DM.ControllerSize;
			itembtnSprite.height= Mathf.FloorToInt( btnsize*DM.ControllerSize);
			itemTypeSprite.height= Mathf.FloorToInt( typesize*DM.ControllerSize);
			itemNum.fontSize = Mathf.FloorToInt( labelsize*DM.ControllerSize);
		}
	}

	void FixedUpdate () {
		// While paused, every physics step forces the withClick toggle off and unflips its sprite.
		if(PP.PAUSE == true){
			if(withClick != null){
				WT.value = false;
				WS.flip = UIBasicSprite.Flip.Nothing;
			}
		}
	}

	public void Refresh(){
		// A non-empty selection is shown as is. An unknown name clears the label and sets type 0,
		// leaving CurrentitemN at its previous value.
		if(DM.CurrentItem != string.Empty){ 
			itemSprite.spriteName = DM.CurrentItem;
			if(itemSprite.spriteName == "potion1"){
				itemN.text = DM.P1N.ToString();
				itemType = 1;
				CurrentitemN = DM.P1N;
			}else if(itemSprite.spriteName == "potion2"){		
				itemN.text = DM.P2N.ToString();
				itemType = 1;
				CurrentitemN = DM.P2N;
			}else if(itemSprite.spriteName == "potion3"){		
				itemN.text = DM.P3N.ToString();
				itemType = 1;
				CurrentitemN = DM.P3N;
			}else if(itemSprite.spriteName == "potion4"){		
				itemN.text = DM.P4N.ToString();
				itemType = 1;
				CurrentitemN = DM.P4N;
			}else if(itemSprite.spriteName == "minibomb"){		
				itemN.text = DM.Bomb1N.ToString();
				itemType = 2;
				CurrentitemN = DM.Bomb1N;
			}else if(itemSprite.spriteName == "bomb"){		
				itemN.text = DM.Bomb2N.ToString();
				itemType = 2;
				CurrentitemN = DM.Bomb2N;
			}else if(itemSprite.spriteName == "firebomb"){		
				itemN.text = DM.FirBomN.ToString();
				itemType = 2;
				CurrentitemN = DM.FirBomN;
			}else if(itemSprite.spriteName == "elecbomb"){		
				itemN.text = DM.EleBomN.ToString();
				itemType = 2;
				CurrentitemN = DM.EleBomN;
			}else if(itemSprite.spriteName == "icebomb"){		
				itemN.text = DM.IceBomN.ToString();	
				itemType = 2;
				CurrentitemN = DM.IceBomN;
			}else if(itemSprite.spriteName == "landbomb"){		
				itemN.text = DM.LanBomN.ToString();	
				itemType = 2;
				CurrentitemN = DM.LanBomN;
			}else if(itemSprite.spriteName == "Throw"){		
				itemN.text = DM.ThrowN.ToString();
				itemType = 2;
				CurrentitemN = DM.ThrowN;
			}else{
				itemN.text = string.Empty;
				itemType = 0;
			}
		}
		else
			Whenblank();
	}
	public void Whenblank(){
		// Acts only once the shown count is below 1, and the label must hold an integer for this
		// parse to succeed. Items are tried in a fixed order, potions 1 to 4 first, icebomb before
		// elecbomb, and Throw last. The first with a positive count becomes DM.CurrentItem.
		if(int.Parse(itemN.text) < 1 ){
			// Clears an earlier blank0 so the check below sees only this call's choice.
			itemSprite.spriteName = string.Empty;
			if(DM.P1N>0){
				DM.CurrentItem = "potion1";
			}else if(DM.P2N>0){
				DM.CurrentItem = "potion2";
			}else if(DM.P3N>0){
				DM.CurrentItem = "potion3";
			}else if(DM.P4N>0){
				DM.CurrentItem = "potion4";
			}else if(DM.Bomb1N>0){
				DM.CurrentItem = "minibomb";
			}else if(DM.Bomb2N>0){
				DM.CurrentItem = "bomb";
			}else if(DM.FirBomN>0){
				DM.CurrentItem ="firebomb";
			}else if(DM.IceBomN>0){
				DM.CurrentItem = "icebomb";
			}else if(DM.EleBomN>0){
				DM.CurrentItem = "elecbomb";
			}else if(DM.LanBomN>0){
				DM.CurrentItem = "landbomb";
			}else if(DM.ThrowN>0){
				DM.CurrentItem = "Throw";
			}else{
				// Nothing is in stock, so the button shows blank0 with a 0 count, and the branch
				// below is skipped.
				itemSprite.spriteName = "blank0";
				itemN.text = "0";
				itemType = 0;
			}
			if(itemSprite.spriteName != "blank0"){
				itemSprite.spriteName = DM.CurrentItem;
				if(itemSprite.spriteName == "potion1"){
					itemN.text = DM.P1N.ToString();
					itemType = 1;
					CurrentitemN = DM.P1N;
				}else if(itemSprite.spriteName == "potion2"){		
					itemN.text = DM.P2N.ToString();
					itemType = 1;
					CurrentitemN = DM.P2N;
				}else if(itemSprite.spriteName == "potion3"){		
					itemN.text = DM.P3N.ToString();
					itemType = 1;
					CurrentitemN = DM.P3N;
				}else if(itemSprite.spriteName == "potion4"){		
					itemN.text = DM.P4N.ToString();
					itemType = 1;
					CurrentitemN = DM.P4N;
				}else if(itemSprite.spriteName == "minibomb"){		
					itemN.text = DM.Bomb1N.ToString();
					itemType = 2;
					CurrentitemN = DM.Bomb1N;
				}else if(itemSprite.spriteName == "bomb"){		
					itemN.text = DM.Bomb2N.ToString();
					itemType = 2;
					CurrentitemN = DM.Bomb2N;
				}else if(itemSprite.spriteName == "firebomb"){		
					itemN.text = DM.FirBomN.ToString();
					itemType = 2;
					CurrentitemN = DM.FirBomN;
				}else if(itemSprite.spriteName == "elecbomb"){		
					itemN.text = DM.EleBomN.ToString();
					itemType = 2;
					CurrentitemN = DM.EleBomN;
				}else if(itemSprite.spriteName == "icebomb"){		
					itemN.text = DM.IceBomN.ToString();	
					itemType = 2;
					CurrentitemN = DM.IceBomN;
				}else if(itemSprite.spriteName == "landbomb"){		
					itemN.text = DM.LanBomN.ToString();	
					itemType = 2;
					CurrentitemN = DM.LanBomN;
				}else if(itemSprite.spriteName == "Throw"){		
					itemN.text = DM.ThrowN.ToString();	
					itemType = 2;
					CurrentitemN = DM.ThrowN;
				}
			}
		}
	}
	
	public void OnClick(){
		if(CanUse){
		// Needs a positive count and a living player. A potion is also held back while HP is at
		// rHP or above.
		if(CurrentitemN>0 && DM.CurrentHP>0){
			if(itemType == 1 && DM.CurrentHP < DM.rHP){
				// The Recovery child is switched off and then on, so its effect restarts even if
				// it is still active from an earlier use.
				P0.transform.FindChild("Recovery").gameObject.SetActive(false);
				P0.transform.FindChild("Recovery").gameObject.SetActive(true);
				StartCoroutine(DM.HPregen(itemSprite.spriteName));
				GetComponent<AudioSource>().PlayOneShot(Drink);		
				Cooldown.GetComponent<CoolDown>().CoolStart(10);
			}
			if(itemType == 2){				
				// A throwable is not used here directly: the player's movement state machine gets
				// a Throw event and is handed the selected item's name.
				P0.GetComponent<Ch_Joystick>().Movementfsm.Fsm.Event("Throw");
				P0.GetComponent<Ch_Joystick>().Currentitem = DM.CurrentItem;
			}
		}
		// An emptied selection is refilled through Refresh, which falls through to Whenblank.
		if(DM.CurrentItem == string.Empty)
			Refresh();
		if(withClick != null){
			withClick.GetComponent<UIToggle>().value = false;
			withClick.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
		}
		}
	}

}
