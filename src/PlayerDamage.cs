/*
 * Shows a damage string as white floating text through the HUDText that the attribute requires on
 * the same object.
 */
using UnityEngine;

[RequireComponent(typeof(HUDText))]
public class PlayerDamage : MonoBehaviour {

    public void DamageFloat(string DAM)
    {
        HUDText HT0 = GetComponent<HUDText>();
        HT0.Add(DAM, Color.white, 0f);
    }
}
