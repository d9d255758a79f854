/*
 * Three-shot fire spell. OnEnable writes Damage into the projectile's FireMagicEnemy before
 * building a pool from it, and Dispense starts ShootMagic. ShootMagic restarts all three effects
 * and waits EffectTime. It then, for each point in turn, hides that point's effect and fires a
 * pooled projectile there, ShootDelay apart. With EffectTime 1 and ShootDelay 0.2, shots leave at
 * 1.0, 1.2 and 1.4 seconds.
 */
using UnityEngine;
using System.Collections;
using EZObjectPools;

public class FireKingMagic : MonoBehaviour {
	public GameObject ShootObject;
	public EZObjectPool ObjectPool;
	public int PoolSize;
	public AudioClip fxSound;
	public float volume;
	public int Damage;
	public GameObject effect1;
	public GameObject effect2;
	public GameObject effect3;
	public Transform DispensePoint1;
	public Transform DispensePoint2;
	public Transform DispensePoint3;
	public float EffectTime;
	public float ShootDelay;

	void OnEnable () {
		ShootObject.GetComponent<FireMagicEnemy>().Dam = Damage;
		ObjectPool =  EZObjectPool.CreateObjectPool(this.ShootObject,this.ShootObject.name,PoolSize,true,true,true);
	}
	void Dispense(){
			StartCoroutine(ShootMagic ());
	}

	IEnumerator ShootMagic (){
		// Switching each effect off first restarts any that are still active.
		effect1.SetActive(false);effect1.SetActive(true);
		effect2.SetActive(false);effect2.SetActive(true);
		effect3.SetActive(false);effect3.SetActive(true);
		yield return new WaitForSeconds(EffectTime);
		effect1.SetActive(false);
		ObjectPool.TryGetNextObject(DispensePoint1.position,DispensePoint1.rotation);
		yield return new WaitForSeconds(ShootDelay);
		effect2.SetActive(false);
		ObjectPool.TryGetNextObject(DispensePoint2.position,DispensePoint2.rotation);
		yield return new WaitForSeconds(ShootDelay);
		effect3.SetActive(false);
		ObjectPool.TryGetNextObject(DispensePoint3.position,DispensePoint3.rotation);

	}

}
