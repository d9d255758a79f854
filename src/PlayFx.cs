/*
 * Plays FxSound once at volume Vol through this object's AudioSource whenever a collider tagged
 * traps enters its trigger.
 */
using UnityEngine;

public class PlayFx : MonoBehaviour
{

    public AudioClip FxSound;
    public float Vol;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("traps"))
        {
            GetComponent<AudioSource>().PlayOneShot(FxSound, Vol);
        }
    }

}
