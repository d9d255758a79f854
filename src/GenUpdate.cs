/*
 * Every GenTime seconds, takes one object from a pool of 10 and places it at PosT plus POS, offset
 * by a random x in [Xrange1, Xrange2] and an integer z from 0 to 19.
 */
using UnityEngine;

public class GenUpdate : MonoBehaviour {

	public float GenTime;
    private float LocalTime;
    public EZObjectPools.EZObjectPool objectPool;
    public GameObject Mon;
    public Transform PosT;
    public Vector3 POS;
    public float Xrange1;
    public float Xrange2;

    void Awake()
    {
        objectPool = EZObjectPools.EZObjectPool.CreateObjectPool(Mon, Mon.name, 10, false, true, true);
    }

    void Gen()
    {
        objectPool.TryGetNextObject(PosT.position + POS + new Vector3(Random.Range(Xrange1, Xrange2), 0, Random.Range(0, 20)), Quaternion.identity);
    }

    void FixedUpdate()
    {
        LocalTime += Time.deltaTime;
        if (LocalTime > GenTime){
            Gen();
            // Resetting to 0 drops any time that ran past GenTime.
            LocalTime = 0;
        }
	}
}
