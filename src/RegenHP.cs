/*
 * Each time this object is enabled, refills DataManager's CurrentHP to rHP and sets HPF to 1.
 */
using UnityEngine;

public class RegenHP : MonoBehaviour {
    DataManager DM;
	// Use this for initialization
	void OnEnable () {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        DM.CurrentHP = DM.rHP;
        DM.HPF = 1f;
	}
	
}
