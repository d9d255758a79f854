/*
 * Spawns bursts of pooled coins at this object's position. FixedUpdate counts fixed steps, and
 * once the counter passes GenTime it starts a coroutine. That coroutine takes one to four objects
 * from the pool built in Start, one every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;
using EZObjectPools;

public class Pet1 : MonoBehaviour
{

    public GameObject C1;
    public EZObjectPool Coin1;
    public float GenTime;
    float localTime = 0f;

    // Use this for initialization
    void Start()
    {
        Coin1 = EZObjectPool.CreateObjectPool(C1, "Coins", 5, true, true, true);

    }

    void FixedUpdate()
    {
        // Advances by 0.1 per fixed step, not by seconds, so a GenTime of 5 fires after about 50
        // steps.
        localTime += 0.1f;

        if (localTime > GenTime)
        {
            // The int overload of Random.Range excludes its maximum, so a burst is 1 to 4 coins.
            StartCoroutine(Gen(Random.Range(1, 5)));

            localTime = 0f;

        }
    }


    IEnumerator Gen(int N)
    {
        while (N > 0)
        {
            N -= 1;
            Coin1.TryGetNextObject(this.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
        }
    }

}
