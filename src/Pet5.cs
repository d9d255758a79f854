/*
 * Heals a percentage of the maximum HP held by DataManager on a cycle of about 500 fixed steps,
 * replaying two effect objects each time.
 */
using UnityEngine;

public class Pet5 : MonoBehaviour {

    public GameObject Effect;
    public GameObject Effect2;
    public int HP;
    DataManager DM;

    // Use this for initialization
    void Start()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
    }

    float localTime = 0f;

    void FixedUpdate()
    {
        localTime += 0.01f;

        if (localTime > 5f)
        {
            SpRegen();
            localTime = 0f;

        }
    }
    void SpRegen()
    {
        // HP is a percentage of rHP, floored: rHP 150 and HP 5 give 7.5, so 7 is added.
        DM.CurrentHP += Mathf.FloorToInt(DM.rHP * HP * 0.01f);
        // Turning each effect off and then on re-runs its enable logic, so it replays even if it
        // was still active.
        Effect.SetActive(false);
        Effect.SetActive(true);
        Effect2.SetActive(false);
        Effect2.SetActive(true);
    }


}
