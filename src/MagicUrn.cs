/*
 * Each time it is enabled, places the object at ThrowPos raised by Yoffset and turns its collider
 * back on. The sign of the z scale of P0's Global_CTRL child decides the direction. Positive z
 * pushes it left by MovePower with default rotation; otherwise it is pushed right and mirrored by
 * a -180° Y turn and a z scale of -1. After ColTime the collider is switched off, and after
 * LifeTime the object deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class MagicUrn : MonoBehaviour {

	public int Dam;
	public int MovePower;
	public float LifeTime;
	public float ColTime;
	public int Type;
	public Transform P0;
	public Transform ThrowPos;
	public float Yoffset;

	void OnEnable () 
	{
		if(ThrowPos!=null)
		{
			transform.position = ThrowPos.position + new Vector3(0,Yoffset,0);
		}

		GetComponent<Collider2D>().enabled = true;
		if(P0 != null)
		{
			if(P0.transform.FindChild("Global_CTRL").localScale.z>0)
			{
				if(MovePower!=0)
				{
					// Velocity is cleared first so motion left from an earlier activation does not
					// add to the new push.
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * MovePower);
				}

				gameObject.transform.localEulerAngles = new Vector3(0,0,0);
				gameObject.transform.localScale = new Vector3(1,1,1);
			}
			else
			{
				if(MovePower!=0)
				{
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * -MovePower);
				}

				gameObject.transform.localEulerAngles = new Vector3(0,-180,0);
				gameObject.transform.localScale = new Vector3(1,1,-1);
			}

		}

		StartCoroutine(LifeTimer(LifeTime));
		StartCoroutine(ColTimer(ColTime));
	}

	IEnumerator LifeTimer (float LifeTime0) 
	{
		while(LifeTime0>0)
		{
			LifeTime0 -= Time.deltaTime;
			yield return null;
		}
		gameObject.SetActive(false);
	}

	IEnumerator ColTimer (float ColTime0) 
	{
		while(ColTime0>0)
		{
			ColTime0 -= Time.deltaTime;
			yield return null;
		}
		GetComponent<Collider2D>().enabled = false;
	}
}
