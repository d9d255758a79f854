/*
 * Restores a percentage of the maximum SP held by DataManager on a fixed-step cycle, and replays
 * two effect objects each time.
 */
using UnityEngine;

public class Pet3 : MonoBehaviour
{

    public GameObject Effect;
    public GameObject Effect2;
    public int SP;
    DataManager DM;

    // Use this for initialization
    void Start()
    {
     DM = GameObject.Find("IORoot").GetComponent<DataManager>();
    }

    float localTime = 0f;

    void FixedUpdate()
    {
        // Adds 0.01 per fixed step, so a cycle is about 500 steps whatever the frame time.
        localTime += 0.01f;

        if (localTime > 5f)
        {
            SpRegen();
            localTime = 0f;

        }
    }
    void SpRegen()
    {
        // SP is a percentage of rSP, floored: rSP 55 and SP 10 give 5.5, so 5 is added.
        DM.CurrentSP += Mathf.FloorToInt(DM.rSP * SP * 0.01f);
        Effect.SetActive(false);
        Effect.SetActive(true);
        Effect2.SetActive(false);
        Effect2.SetActive(true);
    }



}
