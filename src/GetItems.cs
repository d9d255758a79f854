/*
 * Runs a dropped coin pickup. Each activation tosses the coin, plays the drop sound and starts a
 * 20-second timer. Touching the player adds CN gold, refreshes the coin display and fades the coin
 * out. If the timer ends first, the coin can no longer be collected and fades without paying.
 */
using UnityEngine;
using System.Collections;

public class GetItems : MonoBehaviour {

    public AudioClip GetSound, DropSound;
    public tk2dSprite sprite;
    DataManager DM;
    public int CN;
    Vector3 Upward;
    AudioSource audioS;
    CircleCollider2D Col;
    Rigidbody2D myRigid;
    CurrentCoin CC;
    
	// Use this for initialization
    void OnEnable()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        // Upward force is 900 to 1300, and sideways force is 70 times -5 to 4.
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * (800 + (100 * Random.Range(1, 5))));
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 70 * Random.Range(-5, 5));
        // A CN of zero or less is raised to 1, so every collected coin pays at least one.
        if (CN <= 0)
            CN = 1;
        Upward = new Vector3(0, 0.03f, 0);
        audioS = gameObject.GetComponent<AudioSource>();
        Col = gameObject.GetComponent<CircleCollider2D>();
        myRigid = gameObject.GetComponent<Rigidbody2D>();
        CC = GameObject.Find("CurrentCoin").GetComponent<CurrentCoin>();
        Col.enabled = true;
        myRigid.isKinematic = false;
        audioS.PlayOneShot(DropSound,0.3f);
        sprite.color = Color.white;
        StartCoroutine(DeactiveSelf());
    }
	

    System.Collections.IEnumerator Fadeout()
    {
         Color fadeA = sprite.color;
        while (fadeA.a > 0f)
        {
            // Alpha drops 0.03 per frame, about 34 frames from full.
            fadeA.a -= 0.03f;
            sprite.color = fadeA;

                 transform.position += Upward;
            
            yield return null;
        }
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        myRigid.isKinematic = false;
        gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    System.Collections.IEnumerator DeactiveSelf()
    {
        // Deactivating the object stops this coroutine, so a coin collected and faded out before
        // 20 seconds never reaches this point.
        yield return new WaitForSeconds(20f);
        Col.enabled = false;
        CC.Refresh();
        myRigid.isKinematic = true;
        StartCoroutine(Fadeout());
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player")){
            DM.Gold += CN;
            CC.Refresh();
            audioS.PlayOneShot(GetSound,0.6f);
            Col.enabled = false;
            myRigid.isKinematic = true;
            StartCoroutine(Fadeout());
            
        }
    }

}
