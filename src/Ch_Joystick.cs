/*
 * Reads player input each frame and turns it into movement, attack, defence, roll, jump and
 * interaction commands by sending named events to a PlayMaker state machine, while spending and
 * regenerating the SP value held in DataManager. Start binds keys and gamepad controls, caches
 * scene objects and places the player at the spawn marker named from DM.Pos. Update fires one-shot
 * actions on presses, then replays held movement, defence and attack every frame until release.
 * Methods such as AtkCheck, DefMotion, RollSP and ThrowingStart charge SP or fire effects, and
 * Attacked decides from facing and DefOn whether an incoming hit is blocked or taken.
 */
using InControl;
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

public class Ch_Joystick : MonoBehaviour
{
	public PlayerActions playerInput;

	ProCamera2DShake Shake;

	public PlayMakerFSM Movementfsm;

	/// <summary>
	/// True while the matching countdown LRN or RRN is above zero; a second press of the same
	/// direction inside that window also triggers a roll.
	/// </summary>
	public bool LR;
	public bool RR;

	/// <summary>
	/// Double-tap windows: a press sets the value to 1 and Update subtracts 0.07 per frame, not per
	/// second, so the window lasts about 15 frames at any frame rate.
	/// </summary>
	public float LRN;
	public float RRN;

	/// <summary>
	/// While true, Update drains SP and pauses regeneration, and Attacked can block a hit from the
	/// side the avatar faces; DefOver clears it.
	/// </summary>
	public bool DefOn;

	/// <summary>
	/// RollSp is required by both roll methods and charged by RollSP; DefSp is required to enter
	/// defence and charged once per blocked hit.
	/// </summary>
	public int RollSp;
	public int DefSp;

	public AudioClip Huhsound;
	public AudioClip StepSound;
	public AudioClip BlockSound;
	public AudioClip Sword;
	public AudioClip Spear;
	public AudioClip Mace;
	public AudioClip AttackedSound;
	public AudioClip DefStartSound;
	public AudioClip SmashSound;

	public GameObject Throwing;
	public GameObject Bomb;
	public GameObject Bomb2;
	public GameObject FireMagic;
	public GameObject ElecMagic;
	public GameObject IceMagic;
	public GameObject LandMagic;
	public GameObject MagicEffect;
	public string Currentitem;
	public GameObject CoolDown;
	public Transform ThrowPos;
	DataManager DM;
	Transform myTransform;

	public GameObject Weapon;
	WeaponChange WC;
	/// <summary>
	/// Regeneration tick accumulator, reset to zero each time SP is added.
	/// </summary>
	float TT;
	AudioSource audioS;
	Rigidbody2D myRigid;
	PlayerDamage HUD;
	/// <summary>
	/// Facing presets: Y180 with Z1 (scale z -1) faces right, zero rotation with pos1 (scale z 1)
	/// faces left; Attacked uses them to turn the avatar toward the attacker.
	/// </summary>
	Vector3 Y180;
	Vector3 Z1;
	Vector3 pos1;
	
	/// <summary>
	/// Picks the SP regeneration interval in Update; Atkkeep forces it to 2 near the end of every
	/// frame.
	/// </summary>
	int state;//0=Idle, 1=Move, 2=Atk Def

	Animator myAnim;

	/// <summary>
	/// Drop-through timer: while above zero, collisions between layers 8 and 15 are ignored;
	/// DownThrough sets it to 0.3 s.
	/// </summary>
	float ThT;

	public GameObject HitEffect;

	public Transform Avatar;

	/// <summary>
	/// Attack sets AtkTime to 1 and Atkkeep true; Update subtracts a fixed 0.05 per frame, so
	/// Atkkeep stays true for roughly 20 frames, during which AtkCheck lets the attack continue.
	/// </summary>
	float AtkTime;
	bool Atkkeep;

	/// <summary>
	/// Interaction targets; on an Up press Update uses only the first non-null one, in the order
	/// door, store, pet, menu, popup, and clears the door after entering it.
	/// </summary>
	public Door DoorAction;
	public TurnOnOff StoreAction;
	public PopUpButton PopAction;
	public SetPet SetPetAction;
	public ActiveOnmenu OnAciton;
	PopUpCustom Popup;
	bool LY;
	bool LY2;
	/// <summary>
	/// Held-input latches: set on press, cleared on release or by DefOver and AttackOver, and
	/// replayed by Update every frame while set.
	/// </summary>
	bool LeftGo;
	bool RightGo;
	bool AtkGo;
	bool DefGo;
	/// <summary>
	/// Defence drain tick accumulator, reset to zero after each charge.
	/// </summary>
	float TT2;
	/// <summary>
	/// Counts hits taken in quick succession; each hit resets hitTime to 1 s, and when it runs out
	/// the count returns to zero.
	/// </summary>
	int HitAgainN;
	float hitTime;

	void Start(){
		playerInput = new PlayerActions();

		playerInput.Fire.AddDefaultBinding(Key.L);
		playerInput.Fire.AddDefaultBinding(InputControlType.Action4);

		playerInput.Attack.AddDefaultBinding(Key.J);
		playerInput.Attack.AddDefaultBinding(InputControlType.Action3);

		playerInput.Defend.AddDefaultBinding(Key.K);
		playerInput.Defend.AddDefaultBinding(InputControlType.Action2);

		playerInput.Jump.AddDefaultBinding(Key.I);
		playerInput.Jump.AddDefaultBinding(InputControlType.Action1);

		playerInput.Left.AddDefaultBinding(Key.A);
		playerInput.Left.AddDefaultBinding(InputControlType.DPadLeft);
		playerInput.Left.AddDefaultBinding(InputControlType.LeftStickLeft);

		playerInput.Right.AddDefaultBinding(Key.D);
		playerInput.Right.AddDefaultBinding(InputControlType.DPadRight);
		playerInput.Right.AddDefaultBinding(InputControlType.LeftStickRight);

		playerInput.Down.AddDefaultBinding(Key.S);
		playerInput.Down.AddDefaultBinding(InputControlType.DPadDown);

		playerInput.Up.AddDefaultBinding(Key.W);
		playerInput.Up.AddDefaultBinding(InputControlType.DPadUp);
		playerInput.Up.AddDefaultBinding(InputControlType.LeftStickUp);

		playerInput.Down.AddDefaultBinding(InputControlType.LeftStickDown);

		playerInput.PAUSE.AddDefaultBinding(InputControlType.Command);
		playerInput.PAUSE.AddDefaultBinding(Key.Escape);

		playerInput.Roll0.AddDefaultBinding(InputControlType.LeftStickButton);

		playerInput.L1.AddDefaultBinding (InputControlType.LeftBumper);
		playerInput.L1.AddDefaultBinding (Key.Q);
		playerInput.L1.AddDefaultBinding (Key.U);

		playerInput.R1.AddDefaultBinding (InputControlType.RightBumper);
		playerInput.R1.AddDefaultBinding (Key.E);
		playerInput.R1.AddDefaultBinding (Key.O);

		LeftGo = false;
		RightGo = false;
		AtkGo = false;
		DefGo = false;

		// Scene objects are found by name, so Start throws at the first of NoManaSign, Main
		// Camera, IORoot, HUD or the spawn marker that is missing.
		Popup = GameObject.Find ("NoManaSign").GetComponent<PopUpCustom> ();
		Shake = GameObject.Find ("Main Camera").GetComponent<ProCamera2DShake> ();
		myAnim = gameObject.GetComponent<Animator>();
		myTransform = transform;
		myRigid = gameObject.GetComponent<Rigidbody2D> ();
		WC = Weapon.GetComponent<WeaponChange> ();
		DM = GameObject.Find ("IORoot").GetComponent<DataManager> ();
		audioS = gameObject.GetComponent<AudioSource> ();
		HUD = GameObject.Find ("HUD").GetComponent<PlayerDamage> ();
		DM.EqStatus ();
		// The player begins with SP equal to rSP, the same value the drain and regeneration
		// formulas in Update scale by.
		DM.CurrentSP = DM.rSP;

		Y180 = new Vector3 (0f, -180f, 0f);
		Z1 = new Vector3 (1, 1, -1);
		pos1 = new Vector3 (1, 1, 1);

		// The marker name is built from DM.Pos, e.g. Pos 3 gives "Pos3"; position, avatar scale
		// and avatar rotation are all copied from it, so the marker's scale z sets the initial
		// facing.
		transform.position = GameObject.Find ("Pos" + DM.Pos.ToString () ).transform.position;
		Avatar.localScale = GameObject.Find ("Pos" + DM.Pos.ToString () ).transform.localScale;
		Avatar.localEulerAngles = GameObject.Find ("Pos" + DM.Pos.ToString () ).transform.localEulerAngles;

		DeleteTrail ();
		
		// Restores normal time, since Update skips all input handling while timeScale is 0.
		Time.timeScale = 1f;
	}

	/// <summary>
	/// 1 plays atk1 on top of any running shake; 2 and any other value stop the current shake
	/// first, then play atk2 or earthquake.
	/// </summary>
	public void ShakeType(int i){
		if (i.Equals (1)) {
			Shake.ShakeUsingPreset("atk1");
		} else if (i.Equals (2)) {
			Shake.StopShaking ();
			Shake.ShakeUsingPreset("atk2");
		}else{
			Shake.StopShaking ();
			Shake.ShakeUsingPreset("earthquake");
		}
	}

	void Audioplay(){
		audioS.PlayOneShot (StepSound, 0.5f);
	}
	
	
	void ShieldupSound(){
		audioS.PlayOneShot (DefStartSound);
	}

	void SwordSound(){
		audioS.PlayOneShot (Sword);
	}

	void SpearSound(){
		audioS.PlayOneShot (Spear, 0.6f);
	}

	void MaceSound(){
		audioS.PlayOneShot (Mace);
	}

	/// <summary>
	/// Charges DefSp for a blocked hit, then ends defence if what remains cannot pay for another.
	/// Example: DefSp 10 and SP 25 leave 15, so defence holds; SP 15 leaves 5, below 10, so the
	/// popup shows and DefOver runs.
	/// </summary>
	public void DefMotion(){
		audioS.PlayOneShot (BlockSound);
		GameObject.Find ("HUD").GetComponent<PlayerDamage>().DamageFloat ("Block");
		DM.CurrentSP -= DefSp;
		if (DM.CurrentSP < DefSp) {
			Popup.Popup(Localization.Get("NoMana") );
			DefOver ();
		}
	}
	
	/// <summary>
	/// Pushes 200 units along the facing: right when the avatar's scale z is negative, left
	/// otherwise.
	/// </summary>
	void AtkMove(){
		if (Avatar.localScale.z < 0) {
			myRigid.AddForce (Vector2.right * 200f );

		} else {
			myRigid.AddForce (Vector2.right * -200f );
		}
	}
	
	/// <summary>
	/// The x push is the opposite of AtkMove's (left when scale z is negative), so BackPow drives
	/// the player backward from its facing, plus UpPow upward.
	/// </summary>
	public void Nuck (int UpPow , int BackPow){		
		if (Avatar.localScale.z < 0) {
			myRigid.AddForce ((Vector3.left*BackPow));
		} else {
			myRigid.AddForce ((Vector3.right*BackPow));
		}
		
		myRigid.AddForce ((Vector3.up*UpPow));
		
	}
	
	/// <summary>
	/// The attacker's side comes from the x difference, with zero counted as right. The hit lands
	/// when defence is off or the avatar faces away: velocity is cleared, the player is knocked
	/// away and turned to face the attacker, and HP drops by Dam. Facing the attacker with DefOn
	/// blocks it instead: half knockback, a DefMotion charge, and a stun of WStun sent back to
	/// other's EnemyBody or BossBody if present.
	/// </summary>
	public void Attacked (bool Cri,float CriVol,int Dam,Transform other , int UpPow , int BackPow){
		// Integer Random.Range excludes its upper bound, so the multiplier is 1 to 4 and WStun is
		// 350, 400, 450 or 500.
		int WStun = 300 + (50 * Random.Range (1, 5));
		// Turning the effect off then on restarts it even when it is already active.
		HitEffect.SetActive (false);
		HitEffect.SetActive (true);
		myRigid.velocity = Vector2.zero;
		if ((other.position.x - myTransform.position.x) >= 0f) {

			// Attacker on the right: scale z 1 faces left, away from it, so only scale z -1 with
			// DefOn can block.
			if (Avatar.localScale.z == 1f || !DefOn) {
				audioS.PlayOneShot (AttackedSound, 0.6f);
				audioS.PlayOneShot (SmashSound, 0.6f);
				Movementfsm.Fsm.Event("Attacked");
				myRigid.AddForce ((Vector3.left * BackPow));
				
				myRigid.AddForce ((Vector3.up * UpPow));
				
				Avatar.localEulerAngles = Y180;
				Avatar.localScale = Z1;
				HUD.DamageFloat (Dam.ToString());
				DM.CurrentHP -= Dam;
				HitAgainN ++;
				hitTime = 1f;
				// HitAgainN reaches 4 on the fourth hit within the window; that hit adds another
				// push three times the normal knockback, and the count restarts.
				if (HitAgainN > 3) {
					myRigid.AddForce ((Vector3.left * BackPow) * 3);				
					myRigid.AddForce ((Vector3.up * UpPow) * 3);
					HitAgainN = 0;
				}
			} else {
			
				myRigid.AddForce ((Vector3.left * BackPow) * 0.5f);
				DefMotion();

				if (other.GetComponent<EnemyBody>() != null) {
					other.GetComponent<EnemyBody>().Attacked(true,0.2f, DM.SDDef,myTransform,0 , WStun, 0);
				}

				if (other.GetComponent<BossBody>() != null) {
					other.GetComponent<BossBody>().Attacked(true,0.2f, DM.SDDef,myTransform , 0 , WStun,0);
				}



			}
			
		} else {
			
			// Mirror case: attacker on the left, so only a facing other than scale z -1 can block.
			if(Avatar.localScale.z == -1f || !DefOn){
				Movementfsm.Fsm.Event("Attacked");
				audioS.PlayOneShot (AttackedSound, 0.6f);
				audioS.PlayOneShot (SmashSound, 0.6f);
				myRigid.AddForce ((Vector3.right * BackPow));
				
				myRigid.AddForce ((Vector3.up * UpPow));
				Avatar.localEulerAngles = Vector3.zero;
				Avatar.localScale = pos1;
				HUD.DamageFloat (Dam.ToString());
				DM.CurrentHP -= Dam;
				HitAgainN ++;
				hitTime = 1f;
				if (HitAgainN > 3) {
					myRigid.AddForce ((Vector3.right * BackPow) * 3);				
					myRigid.AddForce ((Vector3.up * UpPow) * 3);
					HitAgainN = 0;
				}
			}else{
				DefMotion ();
				myRigid.AddForce ((Vector3.right * BackPow) * 0.5f);
				if (other.GetComponent<EnemyBody>() != null) {
					other.GetComponent<EnemyBody>().Attacked(true,0.2f, DM.SDDef,myTransform,0 , WStun,0);
				}
				if (other.GetComponent<BossBody>() != null) {
					other.GetComponent<BossBody>().Attacked(true,0.2f, DM.SDDef,myTransform , 0 , WStun,0);
				}
			}
		}
	}
	
	/// <summary>
	/// Restarts the object for Currentitem by toggling it off and on, decrements that item's count
	/// in DM and starts a 3 s cooldown. An unmatched Currentitem still plays the sound and starts
	/// the cooldown without using any item.
	/// </summary>
	void ThrowingStart(){
		audioS.PlayOneShot (Sword);
		if (Currentitem == "Throw") {
			Throwing.SetActive (false);
			Throwing.SetActive (true);
			DM.ThrowN--;
		} else if (Currentitem == "minibomb") {
			Bomb.SetActive (false);
			Bomb.SetActive (true);
			DM.Bomb1N--;
		} else if (Currentitem == "bomb") {
			Bomb2.SetActive (false);
			Bomb2.SetActive (true);
			DM.Bomb2N--;
		} else if (Currentitem == "firebomb") {
			MagicEffect.SetActive (false);
			MagicEffect.SetActive (true);
			FireMagic.SetActive (false);
			FireMagic.SetActive (true);
			DM.FirBomN--;
		} else if (Currentitem == "elecbomb") {
			MagicEffect.SetActive (false);
			MagicEffect.SetActive (true);
			ElecMagic.SetActive (false);
			ElecMagic.SetActive (true);
			DM.EleBomN--;
		} else if (Currentitem == "icebomb") {
			MagicEffect.SetActive (false);
			MagicEffect.SetActive (true);
			IceMagic.SetActive (false);
			IceMagic.SetActive (true);
			DM.IceBomN--;
		} else if (Currentitem == "landbomb") {
			MagicEffect.SetActive (false);
			MagicEffect.SetActive (true);
			LandMagic.SetActive (false);
			LandMagic.SetActive (true);
			DM.LanBomN--;
		}

		CoolDown.GetComponent<CoolDown> ().CoolStart (3f);
	}

	void RollSP(){
		DM.CurrentSP -= RollSp;
	}

	/// <summary>
	/// Clears any existing trail before creating a new one.
	/// </summary>
	void MakeTrail (){
		WC.DeleteTrail ();
		WC.MakeTrail ();
	}

	void DeleteTrail(){
		WC.DeleteTrail ();
	}

	/// <summary>
	/// Called on the press and again every frame while LeftGo holds, so the FSM receives Left Arrow
	/// every frame the key is down.
	/// </summary>
	void Left ()
	{
		LeftGo = true;
		RightGo = false;
		Movementfsm.Fsm.Event ("Left Arrow");
		state = 1;
	}

	void Right ()
	{
		LeftGo = false;
		RightGo = true;
		Movementfsm.Fsm.Event ("Right Arrow");
		state = 1;
	}

	void Stand ()
	{
		LeftGo = false;
		RightGo = false;
		Movementfsm.Fsm.Event ("NoKey");
		state = 0;
	}

	/// <summary>
	/// Replayed every frame while DefGo holds. While the FSM's Jumping flag is set it ends defence;
	/// with too little SP it shows the popup and calls DefOver, which also clears DefGo, so the
	/// replay stops.
	/// </summary>
	void Def ()
	{
		if (Movementfsm.FsmVariables.GetFsmBool ("Jumping").Value == false) {
			if (DM.CurrentSP >= DefSp) {
				Movementfsm.Fsm.Event ("Def");
			} else {
				Popup.Popup(Localization.Get("NoMana") );
				DefOver ();
			}
			state = 2;
		} else {
			DefOver ();
		}
	}

	void DefOver(){
		DefOn = false;
		DefGo = false;
		Movementfsm.Fsm.Event ("DefOver");
		state = 0;
	}

	/// <summary>
	/// Starts or continues an attack only if SP covers DM.Atksp and the FSM's JumpAtk flag is off;
	/// no SP is spent here. Each success renews the AtkTime window. With enough SP but JumpAtk set,
	/// nothing happens and no popup shows.
	/// </summary>
	void Attack(){
		if (DM.CurrentSP >= DM.Atksp && Movementfsm.FsmVariables.GetFsmBool ("JumpAtk").Value == false ) {
			Movementfsm.Fsm.Event ("AttackMode");
			AtkGo = true;
			AtkTime = 1f;
			Atkkeep = true;
	
			state = 2;
		} else if (DM.CurrentSP < DM.Atksp)	{
			Popup.Popup(Localization.Get("NoMana") );
		}
	}

	void AttackOver(){
		AtkGo = false;
		Movementfsm.Fsm.Event ("AttackOver");
		state = 0;
	}

	/// <summary>
	/// Only checks RollSp; RollSP does the charge. Attack and defence are both ended before the
	/// roll event is sent.
	/// </summary>
	void LeftRoll(){
		if (DM.CurrentSP >= RollSp) {
			AttackOver ();
			DefOver ();
			Movementfsm.Fsm.Event("LeftRoll");


		}else{
			Popup.Popup(Localization.Get("NoMana") );
		}
	}

	void RightRoll(){
		if (DM.CurrentSP >= RollSp) {
			AttackOver ();
			DefOver ();
			Movementfsm.Fsm.Event("RightRoll");


		}else{
			Popup.Popup(Localization.Get("NoMana") );
		}
	}

	/// <summary>
	/// Spends Atksp only when SP fully covers it; otherwise shows the popup and spends nothing.
	/// </summary>
	public void AtkSp(){
		if (DM.CurrentSP >= DM.Atksp) {
			DM.CurrentSP -= DM.Atksp;
		}else{
			Popup.Popup(Localization.Get("NoMana") );
		}
	}

	/// <summary>
	/// Ends the attack once the Atkkeep window has lapsed or SP cannot pay Atksp; otherwise charges
	/// Atksp and the attack goes on.
	/// </summary>
	public void AtkCheck(){

		if (Atkkeep == false) {
			AttackOver ();
		} else if (DM.CurrentSP < DM.Atksp) {
			Popup.Popup(Localization.Get("NoMana") );
			AttackOver ();
		} else {
			DM.CurrentSP -= DM.Atksp;
		}
	}

	/// <summary>
	/// Opens a 0.3 s drop-through window; the transform ends with zero rotation and unit scale.
	/// </summary>
	void DownThrough(){
		ThT = 0.3f;
		myTransform.localEulerAngles = new Vector3 (0f, 180f, 0f);
		myTransform.localScale = new Vector3 (1f, 1f, -1f);
		myTransform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		myTransform.localScale = new Vector3 (1f, 1f, 1f);
	}

	/// <summary>
	/// Input is handled only while time runs; the animation sync, timers and SP rules below run
	/// even when paused, and the AtkTime and LRN/RRN decrements are per frame rather than scaled by
	/// deltaTime.
	/// </summary>
	void Update (){
		if (hitTime > 0f) {
			hitTime -= Time.deltaTime;
		} else {
			HitAgainN = 0;
		}
		if(Time.timeScale > 0f){
			
			if (playerInput.Down.WasPressed) {
				DownThrough();
			}

			if (ThT > 0f) {
				ThT -= Time.deltaTime;
			}

			// Set every frame, so collisions return as soon as ThT reaches zero.
			Physics2D.IgnoreLayerCollision (8,15,ThT > 0f);

			if (playerInput.Up.WasPressed) {
				if (DoorAction != null) {
					DoorAction.Enter ();
					DoorAction = null;
				} else if (StoreAction != null) {
					StoreAction.OnMenu ();
				}else if (SetPetAction != null) {
						SetPetAction.Set ();
				}else if(OnAciton != null){
					OnAciton.OnMenu();
				} else if (PopAction != null) {
					PopAction.Pop ();
				}
			}

			// Rolls by facing: scale z 1 rolls left, anything else rolls right.
			if (playerInput.Roll0.WasPressed) {
				if (Avatar.localScale.z == 1) {
					LeftRoll ();
				} else {
					RightRoll ();
				}
			}

			// A second Left press while LR is still true adds a roll; a Right press zeroes LRN, so
			// switching sides does not count as a double tap.
			if (playerInput.Left.WasPressed) {
				LRN = 1f;
				RRN = 0f;
				if (LR == false) {
					Left ();
				} else {
					Left ();
					LeftRoll ();
				}
			}

			if (playerInput.Right.WasPressed) {
				RRN = 1f;
				LRN = 0f;
				if (RR == false) {
					Right ();
				} else {
					Right ();
					RightRoll ();
				}
			}

			if (playerInput.Defend.WasPressed) {
				Def ();
				DefGo = true;
			}

			// Jump is refused while the FSM's Jump2 flag is set; jumping also cancels both
			// double-tap windows.
			if (playerInput.Jump.WasPressed && Movementfsm.FsmVariables.GetFsmBool ("Jump2").Value == false) {
				Movementfsm.Fsm.Event ("Jump");
				LRN = 0f;
				RRN = 0f;

			}

			if (playerInput.Attack.WasPressed) {
				Attack ();
			}

			// An item can be used only when the cooldown slider is exactly 0.
			if (playerInput.Fire.WasPressed && CoolDown.GetComponent<UISlider> ().value == 0f) {
				GameObject.Find ("ItemBtn").GetComponent<ItemBtn> ().OnClick ();
			}

			// Opens pause only when not already paused and HP is above zero.
			if (playerInput.PAUSE.WasPressed &&  GameObject.Find ("Pausebutton").GetComponent<Pause> ().PAUSE == false && DM.CurrentHP > 0) {
				GameObject.Find ("Pausebutton").GetComponent<Pause> ().OnClick ();
			}

			// Held actions are replayed after the press checks, so a press and its first replay
			// happen in the same frame.
			if (LeftGo){
				Left ();
			}

			if (RightGo){
				Right ();
			}

			if (DefGo){
				Def ();
			}

			if (AtkGo){
				Attack ();
			}

			if (!LeftGo && !RightGo) {
				Stand ();
			}

			// Releases are read after the replays, so a held action still fires in the frame its
			// key is released.
			if (playerInput.Attack.WasReleased){
				AtkGo = false;
			}

			if (playerInput.Left.WasReleased){
				LeftGo = false;
			}

			if (playerInput.Right.WasReleased){
				RightGo = false;
			}

			if (playerInput.Defend.WasReleased){
				DefGo = false;
				DefOver ();
			}

		}

		// Keeps the Animator in step with the FSM; Play is called only when a different state is
		// showing, so the clip is not restarted every frame.
		if (Movementfsm.ActiveStateName == "Stand") {
			if(DefOn == false){
				int currentState = Animator.StringToHash("Stand");
				
				if(!myAnim.GetCurrentAnimatorStateInfo(0).IsName("Stand")){
					myAnim.Play(currentState);
				}
				state = 0;
			}
		}

		if (Movementfsm.ActiveStateName == "Rightgo" || Movementfsm.ActiveStateName == "Leftgo") {
			int currentState = Animator.StringToHash("Run");
			if(!myAnim.GetCurrentAnimatorStateInfo(0).IsName("Run")){
				myAnim.Play(currentState);
			}
			if (DefOn == false) {
				state = 1;
			}
		}

		if (AtkTime >0f){
			AtkTime -= 0.05f;
		}else{
			Atkkeep = false;	
		}

		// Example: a press sets LRN to 1; at 0.07 a frame LR stays true until LRN reaches zero or
		// below, about 15 frames later.
		if (LRN > 0f) {
			LR = true;
			LRN -= 0.07f;
		} else {
			LRN = 0f;
			LR = false;
		}

		if (RRN > 0f) {
			RR = true;
			RRN -= 0.07f;
		} else {
			RRN = 0f;
			RR = false;
		}

		// Every 0.05 s of defence costs floor(1% of rSP); with rSP 250 that is 2 per tick, about
		// 40 a second. With rSP below 100 the floor makes it 0.
		if(DefOn == true){
			TT2 += Time.deltaTime;
			if(TT2 >= 0.05f){
				DM.CurrentSP -= Mathf.FloorToInt (DM.rSP * 0.01f);
				TT2 = 0f;
			}
		}

		// Runs after the animation sync, so an attack in progress overrides the state set there.
		if (Atkkeep == true) {
			state = 2;
		}


		// Regenerates while DM.SPF is below 1 and defence is off. Each tick adds floor(rSP ×
		// rate): idle 1.5% every 0.02 s, moving 1.5% every 0.08 s, otherwise 1% every 0.15 s.
		// Example: rSP 200 idle adds 3 per tick.
		if (DM.SPF < 1.0f && DefOn == false) {
			TT += Time.deltaTime;
			if (state == 0) {
				if (TT >= 0.02f) {
					DM.CurrentSP += Mathf.FloorToInt (DM.rSP * 0.015f);
					TT = 0.0f;
				}
			}else if(state == 1){
				if (TT >= 0.08f) {
					DM.CurrentSP += Mathf.FloorToInt (DM.rSP * 0.015f);
					TT = 0.0f;
				}
			}else{
				if (TT >= 0.15f) {
					DM.CurrentSP += Mathf.FloorToInt (DM.rSP * 0.010f);
					TT = 0.0f;
				}
			}
		}
	}
}
