/*
 * Makes this renderer's material 10 percent opaque while the player is inside its trigger, and
 * fully opaque when the player leaves.
 */
using UnityEngine;

public class HiddenPlace : MonoBehaviour {

	// Use this for initialization
    Color fadeA;
	void Start () {
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        // The color is read once at Start; later changes adjust only the alpha of this cached
        // value.
        fadeA = gameObject.GetComponent<Renderer>().material.color;
	}
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
             fadeA.a = 0.1f;
        gameObject.GetComponent<Renderer>().material.color = fadeA;
        }
        
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            fadeA.a = 1f;
            gameObject.GetComponent<Renderer>().material.color = fadeA;
        }

    }
}
