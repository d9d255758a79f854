/*
 * Shows a recovery string as green floating text through a HUDText on the same object.
 */
using UnityEngine;

public class PlayerRecovery : MonoBehaviour
{

    public void RecoveryFloat(string DAM)
    {
        HUDText HT0 = GetComponent<HUDText>();
        HT0.Add(DAM, Color.green, 0f);
    }
}
