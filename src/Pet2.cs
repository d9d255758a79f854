/*
 * Aims and fires an attack at enemies that touch this object's trigger box. AtkTimer keeps the box
 * disabled for five seconds after Start and after each shot, which rate-limits attacks; all runs
 * share one cached WaitForSeconds. On contact, the Fire object is rotated toward the enemy and
 * activated.
 */
using UnityEngine;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;

public class Pet2 : MonoBehaviour
{

    public GameObject Fire;
    WaitForSeconds Sec;

    BoxCollider2D Box;

	// Use this for initialization
	void Start () {
        Sec = new WaitForSeconds(5f);
        Box = GetComponent<BoxCollider2D>();
        Box.enabled = false;

        StartCoroutine(AtkTimer());
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            // getAngle returns degrees clockwise from +Y, and subtracting it from 90 gives the
            // angle from +X, so Fire's local right axis points at the enemy. Example: an enemy
            // straight to the right gives 90, so z is 0.
            Fire.transform.eulerAngles = new Vector3(0, 0, -getAngle(transform.position.x, transform.position.y, other.transform.position.x, other.transform.position.y) + 90);
            Fire.SetActive(true);

            // Disabling the box here stops further triggers until the five-second wait ends.
            StartCoroutine(AtkTimer());
        }
    }

    float ang;

    private float getAngle(float x1, float y1, float x2, float y2) {

        float p1 = x2 - x1;
        float p2 = y2 - y1;
        // Passing (dx, dy) instead of (dy, dx) measures the angle from the +Y axis, turning
        // clockwise.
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
