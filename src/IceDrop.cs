/*
 * Holds a piece of ice still until the living player touches its trigger, then shows the effect,
 * disables the box collider so it fires once, and after Delay seconds lets physics move it.
 */
using UnityEngine;
using System.Collections;

public class IceDrop : MonoBehaviour {

    public Rigidbody2D IceRigid;
    private DataManager DM;
    public GameObject DropEffect;
    public float Delay;

    void OnEnable()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        DropEffect.SetActive(false);
        IceRigid.isKinematic = true;
    }

    IEnumerator TimeC(float T)
    {
        yield return new WaitForSeconds(T);
        IceRigid.isKinematic = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player") && DM.CurrentHP > 0)
        {
            DropEffect.SetActive(true);
            StartCoroutine(TimeC(Delay));
            this.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
