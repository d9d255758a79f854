using System;
using UnityEngine;

public class DateReward : MonoBehaviour
{
    private DataManager DM;
    private int Day;
    private int Droprate;
    public GameObject ITEM;
    public string dropname1;
    public string dropname2;
    public string dropname3;
    public string dropname4;
    public string dropname5;
    private PopUpCustom Popup;
    private Vector3 Up3pos;
    private void Awake()
    {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        Popup = GameObject.Find("PopUpSign").GetComponent<PopUpCustom>();
        // The date key is month*100+day, so for example March 5 gives 305. The year is not part of
        // it, so the same calendar day one year later counts as already claimed.
        Day = DateTime.Now.Month * 100 + DateTime.Now.Day;
        Up3pos = new Vector3(0f, 3f, 0f);
    }
    private void OnEnable()
    {
        // The reward is given at most once per distinct day key. DM.Day is set only after the
        // items spawn.
        if (DM.Day != Day)
        {
            GenItems();
            DM.Day = Day;
        }
        else
        {
            Popup.Popup(Localization.Get("Shrine_ment1"));
        }
    }
    private void GenItems()
    {
        // A roll of 1 to 5 picks exactly one slot. When the chosen slot's name is empty, nothing
        // is given that day, yet the day is still recorded as claimed.
        Droprate = UnityEngine.Random.Range(1, 6);
        if (dropname1 != string.Empty && Droprate == 1)
        {
            GameObject item = (GameObject)Instantiate(ITEM, transform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname1);
        }
        if (dropname2 != string.Empty && Droprate == 2)
        {
            GameObject item = (GameObject)Instantiate(ITEM, transform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname2);
        }
        if (dropname3 != string.Empty && Droprate == 3)
        {
            GameObject item = (GameObject)Instantiate(ITEM, transform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname3);
        }
        if (dropname4 != string.Empty && Droprate == 4)
        {
            GameObject item = (GameObject)Instantiate(ITEM, transform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname4);
        }
        if (dropname5 != string.Empty && Droprate == 5)
        {
            GameObject item = (GameObject)Instantiate(ITEM, transform.position + Up3pos, Quaternion.identity);
            item.GetComponent<GetEquipment>().sprite.SetSprite(dropname5);
        }
    }
}
