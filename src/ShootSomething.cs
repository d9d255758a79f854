/*
 * Fires pooled ShootObject projectiles. At Start it sets the prefab's Damage, builds a pool of
 * PoolSize copies and finds the Player. Dispense plays fxSound at volume and takes the next pooled
 * projectile at DispensePoint's position and rotation.
 */
using UnityEngine;

public class ShootSomething : MonoBehaviour {
	public GameObject ShootObject;
	public EZObjectPools.EZObjectPool ObjectPool;
	public int PoolSize;
	public Transform DispensePoint;
    public AudioClip fxSound;
    public float volume;
	public int Damage;
	public GameObject P0;
	
	// Use this for initialization
	void Start () {
		// Damage is copied onto the prefab once, before the pool is built from it.
		ShootObject.GetComponent<ShootObject>().Damage = Damage;
		ObjectPool = EZObjectPools.EZObjectPool.CreateObjectPool(this.ShootObject, this.ShootObject.name, this.PoolSize, true, true, true);
		P0 = GameObject.Find("Player");
	}
	
	void Dispense(){
		GetComponent<AudioSource>().PlayOneShot(fxSound, volume);
		ObjectPool.TryGetNextObject(DispensePoint.position, DispensePoint.rotation);
	}
}
