/*
 * Removes this object, which sits under a UISprite, when the DataManager flag named like that
 * sprite is true. On each enable it finds the object named IORoot and reads its DataManager. It
 * then compares the parent's spriteName with a fixed list of item names: Axe, Dagger, Mace, Spear
 * and Sword 1 to 8, Shield 1 to 10, Armor 1 to 9, Boot 1 to 8 and Helmet 0 to 11. Only the flag
 * whose name matches the sprite matters, and a sprite name outside the list leaves the object in
 * place.
 */
using UnityEngine;

public class itemlock : MonoBehaviour {
	/// <summary>
	/// Public, but OnEnable overwrites it on every enable, so any value set in the inspector is not
	/// kept.
	/// </summary>
	public DataManager DM;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Runs each time the object becomes active, not once per frame. A flag that turns true while
	/// the object stays enabled has no effect until it is disabled and enabled again. It needs an
	/// active object named IORoot with a DataManager, and a UISprite on the parent. Otherwise
	/// GameObject.Find or GetComponent yields null and the member access that follows throws.
	/// </summary>
	void OnEnable(){
		DM = GameObject.Find ("IORoot").GetComponent<DataManager>();
		// Each check needs both the flag and an exact, case-sensitive name match. Trace: with
		// spriteName "Axe3" and DM.Axe3 true, the Axe3 check calls Destroy. If DM.Axe3 is false
		// while DM.Axe4 is true, nothing happens, because the Axe4 check compares against "Axe4"
		// and fails.
		if ((DM.Axe1) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe1")) {
			// Destroy takes effect at the end of the frame, so the remaining checks still run
			// after a match. This instance stays gone even if the flag is later cleared, since
			// only re-enabling runs the checks and a destroyed object cannot be re-enabled.
			Destroy(gameObject);
		}
		if ((DM.Axe2) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe2")) {
			Destroy(gameObject);
		}
		if ((DM.Axe3) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe3")) {
			Destroy(gameObject);
		}
		if ((DM.Axe4) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe4")) {
			Destroy(gameObject);
		}
		if ((DM.Axe5) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe5")) {
			Destroy(gameObject);
		}
		if ((DM.Axe6) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe6")) {
			Destroy(gameObject);
		}
		if ((DM.Axe7) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe7")) {
			Destroy(gameObject);
		}
		if ((DM.Axe8) && (transform.parent.GetComponent<UISprite>().spriteName == "Axe8")) {
			Destroy(gameObject);
		}
		// Daggers use the same pattern and numbering, 1 to 8, each pairing DM.DaggerN with the
		// sprite name "DaggerN".
		if ((DM.Dagger1) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger1")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger2) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger2")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger3) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger3")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger4) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger4")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger5) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger5")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger6) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger6")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger7) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger7")) {
			Destroy(gameObject);
		}
		if ((DM.Dagger8) && (transform.parent.GetComponent<UISprite>().spriteName == "Dagger8")) {
			Destroy(gameObject);
		}
		// Maces follow, again 1 to 8; a sprite named "Mace9" matches nothing and leaves the object
		// active.
		if ((DM.Mace1) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace1")) {
			Destroy(gameObject);
		}
		if ((DM.Mace2) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace2")) {
			Destroy(gameObject);
		}
		if ((DM.Mace3) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace3")) {
			Destroy(gameObject);
		}
		if ((DM.Mace4) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace4")) {
			Destroy(gameObject);
		}
		if ((DM.Mace5) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace5")) {
			Destroy(gameObject);
		}
		if ((DM.Mace6) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace6")) {
			Destroy(gameObject);
		}
		if ((DM.Mace7) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace7")) {
			Destroy(gameObject);
		}
		if ((DM.Mace8) && (transform.parent.GetComponent<UISprite>().spriteName == "Mace8")) {
			Destroy(gameObject);
		}
		// Spears, 1 to 8, checked the same way with the flag first and the exact sprite name
		// second.
		if ((DM.Spear1) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear1")) {
			Destroy(gameObject);
		}
		if ((DM.Spear2) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear2")) {
			Destroy(gameObject);
		}
		if ((DM.Spear3) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear3")) {
			Destroy(gameObject);
		}
		if ((DM.Spear4) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear4")) {
			Destroy(gameObject);
		}
		if ((DM.Spear5) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear5")) {
			Destroy(gameObject);
		}
		if ((DM.Spear6) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear6")) {
			Destroy(gameObject);
		}
		if ((DM.Spear7) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear7")) {
			Destroy(gameObject);
		}
		if ((DM.Spear8) && (transform.parent.GetComponent<UISprite>().spriteName == "Spear8")) {
			Destroy(gameObject);
		}
		// Swords close the weapon groups, 1 to 8; every weapon group so far has exactly eight
		// entries.
		if ((DM.Sword1) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword1")) {
			Destroy(gameObject);
		}
		if ((DM.Sword2) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword2")) {
			Destroy(gameObject);
		}
		if ((DM.Sword3) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword3")) {
			Destroy(gameObject);
		}
		if ((DM.Sword4) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword4")) {
			Destroy(gameObject);
		}
		if ((DM.Sword5) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword5")) {
			Destroy(gameObject);
		}
		if ((DM.Sword6) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword6")) {
			Destroy(gameObject);
		}
		if ((DM.Sword7) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword7")) {
			Destroy(gameObject);
		}
		if ((DM.Sword8) && (transform.parent.GetComponent<UISprite>().spriteName == "Sword8")) {
			Destroy(gameObject);
		}



		// Shields run to 10, two more than the weapon groups, so the sprite names Shield9 and
		// Shield10 are also recognised.
		if ((DM.Shield1) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield1")) {
			Destroy(gameObject);
		}
		if ((DM.Shield2) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield2")) {
			Destroy(gameObject);
		}
		if ((DM.Shield3) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield3")) {
			Destroy(gameObject);
		}
		if ((DM.Shield4) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield4")) {
			Destroy(gameObject);
		}
		if ((DM.Shield5) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield5")) {
			Destroy(gameObject);
		}
		if ((DM.Shield6) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield6")) {
			Destroy(gameObject);
		}
		if ((DM.Shield7) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield7")) {
			Destroy(gameObject);
		}
		if ((DM.Shield8) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield8")) {
			Destroy(gameObject);
		}
		if ((DM.Shield9) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield9")) {
			Destroy(gameObject);
		}
		if ((DM.Shield10) && (transform.parent.GetComponent<UISprite>().spriteName == "Shield10")) {
			Destroy(gameObject);
		}
		// Armor runs to 9, so a sprite named Armor10 matches no check and the object stays.
		if ((DM.Armor1) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor1")) {
			Destroy(gameObject);
		}
		if ((DM.Armor2) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor2")) {
			Destroy(gameObject);
		}
		if ((DM.Armor3) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor3")) {
			Destroy(gameObject);
		}
		if ((DM.Armor4) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor4")) {
			Destroy(gameObject);
		}
		if ((DM.Armor5) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor5")) {
			Destroy(gameObject);
		}
		if ((DM.Armor6) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor6")) {
			Destroy(gameObject);
		}
		if ((DM.Armor7) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor7")) {
			Destroy(gameObject);
		}
		if ((DM.Armor8) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor8")) {
			Destroy(gameObject);
		}
		if ((DM.Armor9) && (transform.parent.GetComponent<UISprite>().spriteName == "Armor9")) {
			Destroy(gameObject);
		}
		// Boots return to the range 1 to 8.
		if ((DM.Boot1) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot1")) {
			Destroy(gameObject);
		}
		if ((DM.Boot2) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot2")) {
			Destroy(gameObject);
		}
		if ((DM.Boot3) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot3")) {
			Destroy(gameObject);
		}
		if ((DM.Boot4) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot4")) {
			Destroy(gameObject);
		}
		if ((DM.Boot5) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot5")) {
			Destroy(gameObject);
		}
		if ((DM.Boot6) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot6")) {
			Destroy(gameObject);
		}
		if ((DM.Boot7) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot7")) {
			Destroy(gameObject);
		}
		if ((DM.Boot8) && (transform.parent.GetComponent<UISprite>().spriteName == "Boot8")) {
			Destroy(gameObject);
		}
		// Helmets are numbered from 0, not 1, and run to 11, giving twelve entries.
		if ((DM.Helmet0) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet0")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet1) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet1")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet2) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet2")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet3) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet3")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet4) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet4")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet5) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet5")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet6) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet6")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet7) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet7")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet8) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet8")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet9) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet9")) {
			Destroy(gameObject);
		}
		if ((DM.Helmet10) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet10")) {
			Destroy(gameObject);
		}
		// Helmet11 is the last check. Any sprite name not matched above falls through and the
		// object stays active.
		if ((DM.Helmet11) && (transform.parent.GetComponent<UISprite>().spriteName == "Helmet11")) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Empty: all the work happens in OnEnable, so nothing is rechecked on physics steps.
	/// </summary>
	void FixedUpdate () {
	
	}
}
