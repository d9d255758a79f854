/*
 * Translates along axis at rate per second, wrapping from x below -3 back to x 3.
 */
using UnityEngine;

public class Movemove : MonoBehaviour {

	public Vector3 axis;
	public float rate;
	void Update () 
	{
		transform.Translate(axis *Time.deltaTime *rate);
		if(transform.position.x < -3)
		{
			transform.position = new Vector3(3, transform.position.y, transform.position.z);
		}
	}
}
