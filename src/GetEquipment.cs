/*
 * Runs a dropped equipment or consumable pickup whose tk2d sprite name identifies the item. Each
 * activation tosses it with random upward and sideways forces, plays the drop sound and restores
 * its collider, physics, color and effect object. Start reads the sprite name once and hands it to
 * CheckItem. When the player touches it, the matching DataManager flag is set or counter raised,
 * the collider and physics are switched off, and the item button and pickup message are refreshed.
 * Fadeout then lifts and fades the sprite before deactivating it, and OnDisable readies it for
 * reuse.
 */
using UnityEngine;
using System.Collections;

public class GetEquipment : MonoBehaviour {

    public AudioClip GetSound, DropSound;
    public tk2dSprite sprite;
    public GameObject Effect;
    DataManager DM;
    /// <summary>
    /// Per-frame rise applied while fading, 0.03 units a frame.
    /// </summary>
    Vector3 Upward;
    AudioSource audioS;
    CircleCollider2D Col;
    Rigidbody2D myRigid;
    /// <summary>
    /// Sprite name cached once in Start and used for the pickup message and CheckItem.
    /// </summary>
    string spName;

    /// <summary>
    /// Fetched in Start and given the sprite name once.
    /// </summary>
    CheckItem Check0;
    
    
	// Use this for initialization
    void OnEnable()
    {
        // Looked up on every activation, not once, so each enable finds whichever object currently
        // has the name IORoot.
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        // Random.Range(1, 5) yields 1 to 4, so the upward force is 950 to 1400.
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * (800 + (150 * Random.Range(1,5))));
        // Sideways force is 50 times -5 to 4, from -250 to 200; a negative value pushes left.
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 50 * Random.Range(-5, 5));
        Upward = new Vector3(0, 0.03f, 0);
        audioS = gameObject.GetComponent<AudioSource>();
        Col = gameObject.GetComponent<CircleCollider2D>();
        myRigid = gameObject.GetComponent<Rigidbody2D>();
        // Undoes the pickup's collider and kinematic changes so a reused object can fall and be
        // collected again.
        Col.enabled = true;
        myRigid.isKinematic = false;
        audioS.PlayOneShot(DropSound);
        // Restores full alpha, since Fadeout drives it down to zero before deactivating.
        gameObject.GetComponent<tk2dSprite>().color = Color.white;
        // Fadeout hides the effect, so each activation shows it again.
        Effect.SetActive(true);
    }

    void Start()
    {
        // Start runs only once per object, so spName keeps the first sprite name even if the
        // object is reactivated later.
        spName = sprite.CurrentSprite.name;
        // A sprite with no name deactivates the object, but the lines after this still run and
        // pass that name to CheckItem.
        if (spName == string.Empty){
            gameObject.SetActive(false);
        }
          Check0 = GetComponent<CheckItem>();
          Check0.check(spName);
    }
	

    System.Collections.IEnumerator Fadeout()
    {
        
        Effect.SetActive(false);
        Color fadeA = gameObject.GetComponent<tk2dSprite>().color;
        // Alpha drops 0.01 per frame, so a full fade takes about 100 frames and lifts the item
        // about 3 units.
        while (fadeA.a > 0f)
        {
            fadeA.a -= 0.01f;
            gameObject.GetComponent<tk2dSprite>().color = fadeA;
                 transform.position += Upward;
            
            yield return null;
        }
        // Deactivation stops this object's coroutines and triggers OnDisable.
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Resets physics so the forces in the next OnEnable start from rest.
        myRigid.isKinematic = false;
        gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each check below compares the sprite's current name exactly and case-sensitively; all
        // the names differ, so at most one branch matches per contact.
        if (other.gameObject.CompareTag("Player")){
            // Equipment names set a boolean in DataManager; picking up a piece already owned just
            // sets it to true again.
            if (sprite.CurrentSprite.name == "Axe1")
                DM.Axe1 = true;
            if (sprite.CurrentSprite.name == "Axe2")
                DM.Axe2 = true;
            if (sprite.CurrentSprite.name == "Axe3")
                DM.Axe3 = true;
            if (sprite.CurrentSprite.name == "Axe4")
                DM.Axe4 = true;
            if (sprite.CurrentSprite.name == "Axe5")
                DM.Axe5 = true;
            if (sprite.CurrentSprite.name == "Axe6")
                DM.Axe6 = true;
            if (sprite.CurrentSprite.name == "Axe7")
                DM.Axe7 = true;
            if (sprite.CurrentSprite.name == "Axe8")
                DM.Axe8 = true;
              if (sprite.CurrentSprite.name == "Dagger1")
                DM.Dagger1 = true;
            if (sprite.CurrentSprite.name == "Dagger2")
                DM.Dagger2 = true;
            if (sprite.CurrentSprite.name == "Dagger3")
                DM.Dagger3 = true;
            if (sprite.CurrentSprite.name == "Dagger4")
                DM.Dagger4 = true;
            if (sprite.CurrentSprite.name == "Dagger5")
                DM.Dagger5 = true;
            if (sprite.CurrentSprite.name == "Dagger6")
                DM.Dagger6 = true;
            if (sprite.CurrentSprite.name == "Dagger7")
                DM.Dagger7 = true;
            if (sprite.CurrentSprite.name == "Dagger8")
                DM.Dagger8 = true;
              if (sprite.CurrentSprite.name == "Mace1")
                DM.Mace1 = true;
            if (sprite.CurrentSprite.name == "Mace2")
                DM.Mace2 = true;
            if (sprite.CurrentSprite.name == "Mace3")
                DM.Mace3 = true;
            if (sprite.CurrentSprite.name == "Mace4")
                DM.Mace4 = true;
            if (sprite.CurrentSprite.name == "Mace5")
                DM.Mace5 = true;
            if (sprite.CurrentSprite.name == "Mace6")
                DM.Mace6 = true;
            if (sprite.CurrentSprite.name == "Mace7")
                DM.Mace7 = true;
            if (sprite.CurrentSprite.name == "Mace8")
                DM.Mace8 = true;
              if (sprite.CurrentSprite.name == "Spear1")
                DM.Spear1 = true;
            if (sprite.CurrentSprite.name == "Spear2")
                DM.Spear2 = true;
            if (sprite.CurrentSprite.name == "Spear3")
                DM.Spear3 = true;
            if (sprite.CurrentSprite.name == "Spear4")
                DM.Spear4 = true;
            if (sprite.CurrentSprite.name == "Spear5")
                DM.Spear5 = true;
            if (sprite.CurrentSprite.name == "Spear6")
                DM.Spear6 = true;
            if (sprite.CurrentSprite.name == "Spear7")
                DM.Spear7 = true;
            if (sprite.CurrentSprite.name == "Spear8")
                DM.Spear8 = true;
              if (sprite.CurrentSprite.name == "Sword1")
                DM.Sword1 = true;
            if (sprite.CurrentSprite.name == "Sword2")
                DM.Sword2 = true;
            if (sprite.CurrentSprite.name == "Sword3")
                DM.Sword3 = true;
            if (sprite.CurrentSprite.name == "Sword4")
                DM.Sword4 = true;
            if (sprite.CurrentSprite.name == "Sword5")
                DM.Sword5 = true;
            if (sprite.CurrentSprite.name == "Sword6")
                DM.Sword6 = true;
            if (sprite.CurrentSprite.name == "Sword7")
                DM.Sword7 = true;
            if (sprite.CurrentSprite.name == "Sword8")
                DM.Sword8 = true;
            // Shields run to 10, armor to 9 and helmets to 11, while the weapon kinds and boots
            // stop at 8; any other number matches nothing.
            if (sprite.CurrentSprite.name == "Shield1")
                DM.Shield1 = true;
            if (sprite.CurrentSprite.name == "Shield2")
                DM.Shield2 = true;
            if (sprite.CurrentSprite.name == "Shield3")
                DM.Shield3 = true;
            if (sprite.CurrentSprite.name == "Shield4")
                DM.Shield4 = true;
            if (sprite.CurrentSprite.name == "Shield5")
                DM.Shield5 = true;
            if (sprite.CurrentSprite.name == "Shield6")
                DM.Shield6 = true;
            if (sprite.CurrentSprite.name == "Shield7")
                DM.Shield7 = true;
            if (sprite.CurrentSprite.name == "Shield8")
                DM.Shield8 = true;
            if (sprite.CurrentSprite.name == "Shield9")
                DM.Shield9 = true;
            if (sprite.CurrentSprite.name == "Shield10")
                DM.Shield10 = true;
            if (sprite.CurrentSprite.name == "Armor1")
                DM.Armor1 = true;
            if (sprite.CurrentSprite.name == "Armor2")
                DM.Armor2 = true;
            if (sprite.CurrentSprite.name == "Armor3")
                DM.Armor3 = true;
            if (sprite.CurrentSprite.name == "Armor4")
                DM.Armor4 = true;
            if (sprite.CurrentSprite.name == "Armor5")
                DM.Armor5 = true;
            if (sprite.CurrentSprite.name == "Armor6")
                DM.Armor6 = true;
            if (sprite.CurrentSprite.name == "Armor7")
                DM.Armor7 = true;
            if (sprite.CurrentSprite.name == "Armor8")
                DM.Armor8 = true;
            if (sprite.CurrentSprite.name == "Armor9")
                DM.Armor9 = true;
            if (sprite.CurrentSprite.name == "Helmet1")
                DM.Helmet1 = true;
            if (sprite.CurrentSprite.name == "Helmet2")
                DM.Helmet2 = true;
            if (sprite.CurrentSprite.name == "Helmet3")
                DM.Helmet3 = true;
            if (sprite.CurrentSprite.name == "Helmet4")
                DM.Helmet4 = true;
            if (sprite.CurrentSprite.name == "Helmet5")
                DM.Helmet5 = true;
            if (sprite.CurrentSprite.name == "Helmet6")
                DM.Helmet6 = true;
            if (sprite.CurrentSprite.name == "Helmet7")
                DM.Helmet7 = true;
            if (sprite.CurrentSprite.name == "Helmet8")
                DM.Helmet8 = true;
            if (sprite.CurrentSprite.name == "Helmet9")
                DM.Helmet9 = true;
            if (sprite.CurrentSprite.name == "Helmet10")
                DM.Helmet10 = true;
            if (sprite.CurrentSprite.name == "Helmet11")
                DM.Helmet11 = true;
            if (sprite.CurrentSprite.name == "Boot1")
                DM.Boot1 = true;
            if (sprite.CurrentSprite.name == "Boot2")
                DM.Boot2 = true;
            if (sprite.CurrentSprite.name == "Boot3")
                DM.Boot3 = true;
            if (sprite.CurrentSprite.name == "Boot4")
                DM.Boot4 = true;
            if (sprite.CurrentSprite.name == "Boot5")
                DM.Boot5 = true;
            if (sprite.CurrentSprite.name == "Boot6")
                DM.Boot6 = true;
            if (sprite.CurrentSprite.name == "Boot7")
                DM.Boot7 = true;
            if (sprite.CurrentSprite.name == "Boot8")
                DM.Boot8 = true;
            // Consumables raise a count instead of setting a flag, so each pickup adds one.
            if (sprite.CurrentSprite.name == "potion1"){
                DM.P1N++;
            }
            if (sprite.CurrentSprite.name == "potion2"){
                DM.P2N++;
            }
            if (sprite.CurrentSprite.name == "potion3"){
                DM.P3N++;
            }
            if (sprite.CurrentSprite.name == "potion4"){
                DM.P4N++;
            }
            if (sprite.CurrentSprite.name == "Throw"){
                DM.ThrowN++;
            }
            // The bomb names are lowercase, unlike the equipment names, and must match exactly.
            if (sprite.CurrentSprite.name == "minibomb"){
                DM.Bomb1N++;
            }
            if (sprite.CurrentSprite.name == "bomb"){
                DM.Bomb2N++;
            }
            if (sprite.CurrentSprite.name == "elecbomb"){
                DM.EleBomN++;
            }
            if (sprite.CurrentSprite.name == "icebomb"){
                DM.IceBomN++;
            }
            if (sprite.CurrentSprite.name == "landbomb"){
                DM.LanBomN++;
            }
            if (sprite.CurrentSprite.name == "firebomb"){
                DM.FirBomN++;
            }
            // Everything from here runs for every player contact, even when the name matched no
            // branch above.
            audioS.PlayOneShot(GetSound);
            // Disabling the collider and freezing physics keeps the player from collecting the
            // same object twice while it fades.
            Col.enabled = false;
            myRigid.isKinematic = true;
            // Both objects are found by name on each pickup; the message uses the spName cached in
            // Start, not the name read above.
            GameObject.Find("ItemBtn").GetComponent<ItemBtn>().Refresh();
            GameObject.Find("GetItemSign").GetComponent<GetItemSign>().GetItemMsg(spName);
            StartCoroutine(Fadeout());
        }
    }

}
