/*
 * Holds the selected save slot number, read from the PlayerPrefs key DataNumber on Awake; a
 * missing or zero value becomes slot 1 and is written back.
 */
using UnityEngine;

public class DataNumber : MonoBehaviour
{
    public int CurrentDataNumber;
    void Awake()
    {
        GetDataNumber();
        if (CurrentDataNumber.Equals(0))
        {
            CurrentDataNumber = 1;
            SaveCurrnetDataNumber(CurrentDataNumber);
        }
    }
    public void SaveCurrnetDataNumber(int Num)
    {
        PlayerPrefs.SetInt("DataNumber", Num);
    }
    public void GetDataNumber()
    {
        CurrentDataNumber = PlayerPrefs.GetInt("DataNumber");
    }
}
