/*
 * Hides its game object at start unless the save slot number on IORoot matches Num.
 */
using UnityEngine;

public class DataNumOnOff : MonoBehaviour
{
    public int Num;
    private DataNumber DN;

    void Start()
    {
        DN = GameObject.Find("IORoot").GetComponent<DataNumber>();

        if (!DN.CurrentDataNumber.Equals(this.Num))
            this.gameObject.SetActive(false);
    }
}
