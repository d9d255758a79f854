/*
 * On each enable, places this object at ThrowPos raised by Yoffset and mirrors it to match the z
 * scale of P0's Global_CTRL child. Des hides the object instead of destroying it, so it can be
 * enabled again.
 */
using UnityEngine;

public class SelfDes : MonoBehaviour {

    public Transform P0;

    public Transform ThrowPos;
    public float Yoffset;
    void OnEnable()
    {
        transform.position = ThrowPos.position + new Vector3(0f, Yoffset, 0f);
        if (P0.transform.FindChild("Global_CTRL").localScale.z > 0f)
        {
            transform.localEulerAngles = new Vector3(0, 0, 0);
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else {
            // This is the same flip PetFollow uses: Y rotated by -180 and z scale set to -1.
            transform.localEulerAngles = new Vector3(0, -180, 0);
            transform.localScale = new Vector3(1f, 1f, -1f);
        }
    }

    void Des()
    {
        gameObject.SetActive(false);
    }
	
}
