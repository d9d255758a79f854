/*
 * On click, steps DataNumber's current number through 1, 2 and 3 with wraparound, then resets
 * DataManager after each change. Left steps backward: 1 to 3, 2 to 1, 3 to 2. Otherwise it steps
 * forward: 1 to 2, 2 to 3, 3 to 1.
 */
using UnityEngine;

public class SetDataNum : MonoBehaviour {

    DataManager DM;
    DataNumber DN;
    public bool Left;

	// Use this for initialization
	void Start () {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        DN = GameObject.Find("IORoot").GetComponent<DataNumber>();
	
	}
	
	void OnClick () {
        if (Left)
        {
            // A number outside 1 to 3 matches no branch, so nothing is saved or reset.
            if (DN.CurrentDataNumber.Equals(1))
            {
                DN.SaveCurrnetDataNumber(3);
                // In every branch, Reset is called only after the new number has been saved.
                DM.Reset();
            }
            else if (DN.CurrentDataNumber.Equals(2))
            {
                DN.SaveCurrnetDataNumber(1);
                DM.Reset();
            }
            else if (DN.CurrentDataNumber.Equals(3))
            {
                DN.SaveCurrnetDataNumber(2);
                DM.Reset();
            }
        }
        else {
            if (DN.CurrentDataNumber.Equals(1))
            {
                DN.SaveCurrnetDataNumber(2);
                DM.Reset();
            }
            else if (DN.CurrentDataNumber.Equals(2))
            {
                DN.SaveCurrnetDataNumber(3);
                DM.Reset();
            }
            else if (DN.CurrentDataNumber.Equals(3))
            {
                DN.SaveCurrnetDataNumber(1);
                DM.Reset();
            }
        
        }
	}
}
