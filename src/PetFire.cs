/*
 * Launches a projectile each time it is enabled. It is placed at ThrowPos plus Yoffset and pushed
 * along its right axis. Its collider stays live for ColTime seconds, and it deactivates itself
 * after LifeTime seconds so it can be enabled again.
 */
using UnityEngine;
using System.Collections;

public class PetFire : MonoBehaviour {

    public int Dam;
    public int MovePower;
    public float LifeTime;
    public float ColTime;
    public int Type;

    public Transform Pet;
    public Transform ThrowPos;
    public float Yoffset;
	// Use this for initialization
    void OnEnable()
    {
        if (ThrowPos != null)
        {
            transform.position = ThrowPos.position + new Vector3(0f, Yoffset, 0f);
        }
        gameObject.GetComponent<Collider2D>().enabled = true;
        if (Pet != null)
        {
            // Clearing velocity first stops speed left over from a previous activation from adding
            // to the new push.
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * MovePower);
        }
        // Both timers subtract scaled Time.deltaTime, so they pause while timeScale is 0.
        StartCoroutine(LifeTimer(LifeTime));
        StartCoroutine(ColTimer(ColTime));
    }

    IEnumerator LifeTimer(float LifeTime0)
    {
        while (LifeTime0 > 0)
        {
            LifeTime0 -= Time.deltaTime;
            yield return null;
        }

        gameObject.SetActive(false);
    }

    IEnumerator ColTimer(float ColTime0)
    {
        while (ColTime0 > 0)
        {
            ColTime0 -= Time.deltaTime;
            yield return null;
        }
        gameObject.GetComponent<Collider2D>().enabled = false;
    }
	
}
