/*
 * Teleports the object named Player to Target's position when anything tagged Player enters the
 * trigger, and plays Portalsound through this object's AudioSource.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{

    public Transform Target;
    public AudioClip Portalsound;

    void Enter()
    {
        GameObject.Find("Player").transform.position = Target.transform.position;
        GetComponent<AudioSource>().PlayOneShot(Portalsound);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Enter();
        }
    }

}
