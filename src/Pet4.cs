/*
 * Attacks enemies touching its trigger box with a five-second cooldown. AtkTimer disables the box
 * at Start and after each shot, then re-enables it. On contact, Fire is rotated toward the enemy
 * and activated.
 */
using UnityEngine;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;

public class Pet4 : MonoBehaviour
{

    public GameObject Fire;
    WaitForSeconds Sec;

    BoxCollider2D Box;

	// Use this for initialization
	void Start () {
        Sec = new WaitForSeconds(5f);
        Box = GetComponent<BoxCollider2D>();

        StartCoroutine(AtkTimer());
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            // Using -90 instead of +90 points Fire's local -X axis at the enemy: an enemy straight
            // to the right gives 90 from getAngle, so z is -180.
            Fire.transform.eulerAngles = new Vector3(0, 0, -getAngle(transform.position.x, transform.position.y, other.transform.position.x, other.transform.position.y) -90);
            Fire.SetActive(true);

            StartCoroutine(AtkTimer());
        }
    }

    float ang;

    private float getAngle(float x1, float y1, float x2, float y2)
    {

        float p1 = x2 - x1;
        float p2 = y2 - y1;
        // Atan2(dx, dy) measures clockwise from +Y in radians; the next line converts the result
        // to degrees.
        float p3 = Mathf.Atan2(p1, p2);
        float p4 = p3 * Mathf.Rad2Deg;
        return (p4);
    }

    IEnumerator AtkTimer()
    {
        Box.enabled = false;
        yield return Sec;
        Box.enabled = true;
    }

}
