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
    public DateReward()
    {
    }
    private void Awake()
    {
        this.DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        this.Popup = GameObject.Find("PopUpSign").GetComponent<PopUpCustom>();
        // The date key is month*100+day, so for example March 5 gives 305. The year is not part of
        // it, so the same calendar day one year later counts as already claimed.
        this.Day = DateTime.Now.Month * 100 + DateTime.Now.Day;
        this.Up3pos = new Vector3(0f, 3f, 0f);
    }
    private void OnEnable()
    {
        // The reward is given at most once per distinct day key. DM.Day is set only after the
        // items spawn.
        if (this.DM.Day != this.Day)
        {
            this.GenItems();
            this.DM.Day = this.Day;
        }
        else
        {
            this.Popup.Popup(Localization.Get("Shrine_ment1"));
        }
    }
    private void GenItems()
    {
        // A roll of 1 to 5 picks exactly one slot. When the chosen slot's name is empty, nothing
        // is given that day, yet the day is still recorded as claimed.
        this.Droprate = UnityEngine.Random.Range(1, 6);
        if (this.dropname1 != string.Empty && this.Droprate == 1)
        {
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, base.transform.position + this.Up3pos, Quaternion.identity);
            gameObject.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname1);
        }
        if (this.dropname2 != string.Empty && this.Droprate == 2)
        {
            GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, base.transform.position + this.Up3pos, Quaternion.identity);
            gameObject2.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname2);
        }
        if (this.dropname3 != string.Empty && this.Droprate == 3)
        {
            GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, base.transform.position + this.Up3pos, Quaternion.identity);
            gameObject3.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname3);
        }
        if (this.dropname4 != string.Empty && this.Droprate == 4)
        {
            GameObject gameObject4 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, base.transform.position + this.Up3pos, Quaternion.identity);
            gameObject4.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname4);
        }
        if (this.dropname5 != string.Empty && this.Droprate == 5)
        {
            GameObject gameObject5 = (GameObject)UnityEngine.Object.Instantiate(this.ITEM, base.transform.position + this.Up3pos, Quaternion.identity);
            gameObject5.GetComponent<GetEquipment>().sprite.SetSprite(this.dropname5);
        }
    }
}
