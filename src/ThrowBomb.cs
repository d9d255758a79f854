/*
 * Runs one thrown bomb from launch to explosion. OnEnable places it just above Throw and pushes it
 * left or right by the player's facing. FixedUpdate turns it along its flight for 1.5 seconds,
 * then shows Boom for about 1.7 seconds and deactivates it. OnDisable resets the parts so a reused
 * object starts the same way, and hitting an Enemy cuts the flight short.
 */
using UnityEngine;

public class ThrowBomb : MonoBehaviour {
	float lifeTime;
	float lifeTime2;
	public int Dam;
	Rigidbody2D myRigid;
	Transform myTransform;
	public GameObject img;
	public GameObject Boom;
	public GameObject fire;
	public Transform Throw;
	void OnEnable () {
		myTransform = transform;
		myTransform.position = Throw.position+new Vector3(0,1,0);
		myRigid = gameObject.GetComponent<Rigidbody2D>();
		myRigid.isKinematic = false;
		img.SetActive(true);
		fire.SetActive(true);
		Boom.SetActive(false);
		Boom.GetComponent<CircleCollider2D>().enabled = true;
		// A positive z scale on Global_CTRL throws left; otherwise the throw goes right and the
		// bomb is mirrored.
		if (GameObject.Find("Player").transform.FindChild("Global_CTRL").localScale.z > 0){
			myRigid.AddForce(Vector3.left*900);
			myRigid.AddForce(Vector3.up*300);
			myTransform.localEulerAngles = new Vector3(0,0,0);
			myTransform.localScale = new Vector3(1,1,1);
			
		}
		else{
			myRigid.AddForce(Vector3.left*-900);
			myRigid.AddForce(Vector3.up*300);
			myTransform.localEulerAngles = new Vector3(0,-180,0);
			myTransform.localScale = new Vector3(1,1,-1);
		}
		lifeTime = 1.5f;
		// Length of the explosion phase; 0.2 s of it passes before the blast collider is switched
		// off.
		lifeTime2 = 1.5f+0.2f;
	}
	void OnDisable(){
		myTransform.localEulerAngles = Vector3.zero;
		myRigid.velocity = Vector2.zero;
		myRigid.isKinematic = false;
		img.SetActive(true);
		fire.SetActive(true);
		Boom.SetActive(false);
		Boom.GetComponent<CircleCollider2D>().enabled = true;
	}
	void FixedUpdate(){
		if(lifeTime > 0){
			lifeTime -= Time.deltaTime;
			// Points the bomb along its velocity; a velocity of (1,1) gives 45 degrees.
			float angle = Mathf.Atan2(myRigid.velocity.y,myRigid.velocity.x)*Mathf.Rad2Deg;
			myTransform.localEulerAngles = new Vector3(0,0,angle);

		}
		else{
			// lifeTime2 keeps its OnEnable value only until the first decrement below, so this
			// check can only pass on the first frame after the flight ends.
			if(lifeTime2.Equals(1.7f)){
				myRigid.isKinematic = true;
				img.SetActive(false);
				fire.SetActive(false);
				Boom.SetActive(true);
			}
			if(lifeTime2 > 0){
				lifeTime2-= Time.deltaTime;
				// Boom's collider stays enabled only for the first 0.2 s of the blast.
				if(lifeTime2 < 1.5f){
					Boom.GetComponent<CircleCollider2D>().enabled = false;
				}
			}
			else{
				gameObject.SetActive(false);
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.CompareTag("Enemy")){
			// Ending the flight makes the next physics step start the explosion.
			lifeTime = 0;

		}
	}
}
