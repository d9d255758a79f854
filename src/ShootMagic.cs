/*
 * Fires pooled magic projectiles. On enable it copies Damage into the prefab's FireMagicEnemy and
 * builds an EZObjectPools pool of PoolSize copies. Dispense plays fxSound and takes the next
 * pooled object at DispensePoint's position and rotation.
 */
using UnityEngine;

public class ShootMagic : MonoBehaviour {
	public GameObject ShootObject;
	public EZObjectPools.EZObjectPool ObjectPool;
	public int PoolSize;
	public Transform DispensePoint;
	public AudioClip fxSound;
	public float volume;
	public int Damage;
	
	// Use this for initialization
	void OnEnable () {
		ShootObject.GetComponent<FireMagicEnemy>().Dam = Damage;
		// A new pool is created on every enable, after Damage has been written to the prefab it is
		// built from.
		ObjectPool = EZObjectPools.EZObjectPool.CreateObjectPool(this.ShootObject, this.ShootObject.name, this.PoolSize, true, true, true);
	}
	
	void Dispense(){
		GetComponent<AudioSource>().PlayOneShot(fxSound, volume);
		ObjectPool.TryGetNextObject(DispensePoint.position, DispensePoint.rotation);
	}
}
