/*
 * On click, deletes the ES2 save file of the current slot, where slots 1 to 3 each have their own
 * file name. Only if that file existed does it call DataManager.Reset, which destroys the data
 * object and returns to the Title scene. Slots outside 1 to 3 do nothing.
 */
using UnityEngine;

public class DataReset : MonoBehaviour
{
    private DataManager DM;
    private DataNumber DN;

    void Start()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        DN = GameObject.Find("IORoot").GetComponent<DataNumber>();
    }
    void OnClick()
    {
        if (DN.CurrentDataNumber.Equals(1))
        {
            if (ES2.Exists("myFile.txt"))
            {
                ES2.Delete("myFile.txt");
                Debug.Log("Delete1");
                DM.Reset();
            }
        }
        else if (DN.CurrentDataNumber.Equals(2))
        {
            if (ES2.Exists("myFile2.txt"))
            {
                ES2.Delete("myFile2.txt");
                Debug.Log("Delete2");
                DM.Reset();
            }
        }
        else if (DN.CurrentDataNumber.Equals(3))
        {
            if (ES2.Exists("myFile3.txt"))
            {
                ES2.Delete("myFile3.txt");
                Debug.Log("Delete3");
                DM.Reset();
            }
        }
    }
}
