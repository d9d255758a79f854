/*
 * At start, hides this object when DM.MapOpen is below thisNum if BigOn is set, or above thisNum
 * if it is not.
 */
using UnityEngine;

public class MapNumActive : MonoBehaviour {
    public bool BigOn;
    

    int MapNum;
    public int thisNum;

	void Start () 
	{
		MapNum = GameObject.Find("IORoot").GetComponent<DataManager>().MapOpen;
		if(BigOn)
		{
			if(MapNum < thisNum)
			{
				gameObject.SetActive(false);
			}
		}
		else if(MapNum>thisNum)
		{
			gameObject.SetActive(false);
		}
	}
}
