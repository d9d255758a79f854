/*
 * Shows a random localized message whose key is PrefixWord plus a number from 1 to MaxNumber,
 * chosen anew on each enable.
 */
using UnityEngine;

public class RandomMessage : MonoBehaviour {

    public string PrefixWord;
    
    public int MaxNumber;
    
    string ID;
    
    void OnEnable()
    {
        // Adding 1 makes MaxNumber itself reachable: prefix tip with MaxNumber 3 gives tip1 to
        // tip3.
        ID = PrefixWord + Random.Range(1, MaxNumber + 1).ToString();
        GetComponent<UILabel>().text = Localization.Get(ID);
    }
}
