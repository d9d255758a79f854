/*
 * Spawns pooled objects around PosT plus POS, with integer x offsets from -15 to 14 and z offsets
 * from 0 to 19.
 */
using UnityEngine;
using System.Collections;

public class Gen_Pool : MonoBehaviour {

    private float LocalTime;
    public EZObjectPools.EZObjectPool objectPool;
    public GameObject Mon;
    public Transform PosT;
    public Vector3 POS;
	// Use this for initialization
    void Awake()
    {
        objectPool = EZObjectPools.EZObjectPool.CreateObjectPool(Mon, Mon.name, 10, false, true, true);
       
    }

    /// <summary>
    /// Must be started as a coroutine; it spawns one object per frame, Num times, and none when Num
    /// is zero or less.
    /// </summary>
    public IEnumerator GenMon0(int Num) {
        for (int i = Num; i > 0; i--)
        {
            Gen();
            yield return null;
        }
    }

    void Gen()
    {
        objectPool.TryGetNextObject(PosT.position + POS + new Vector3(Random.Range(-15, 15), 0, Random.Range(0, 20)), Quaternion.identity);
    }
}
