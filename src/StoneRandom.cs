/*
 * Drops an object from a random local height and spins it each physics step. When it touches
 * Ground, it plays its effect and hides itself.
 */
using UnityEngine;

public class StoneRandom : MonoBehaviour {
	public float Y1;
	public float Y2;
	public GameObject Effect;
	void OnEnable(){
		transform.localPosition = new Vector3(0,Random.Range(Y1,Y2),0);
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		// Random.Range(1,5) returns 1 to 4, so gravity scale is 2.3 to 3.2.
		GetComponent<Rigidbody2D>().gravityScale = 2+Random.Range(1,5)*0.3f;

	}
	void FixedUpdate(){
			GetComponent<Rigidbody2D>().AddTorque(15);
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("Ground")){
			// Switching the effect off and then on re-runs its enable logic, even when it was
			// already active.
			Effect.SetActive(false);
			Effect.SetActive(true);
			gameObject.SetActive(false);
		}

	}
}
