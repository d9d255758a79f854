/*
 * Shows at most one of five child pet objects, picked by DataManager.PetN. Start finds DataManager
 * and the children named Pet1 to Pet5, then calls Refresh. Refresh is public so it can run again
 * after PetN changes, but only once Start has filled the references.
 */
using UnityEngine;

public class PetOnOff : MonoBehaviour {

    DataManager DM;

    GameObject P1;
    GameObject P2;
    GameObject P3;
    GameObject P4;
    GameObject P5;

	void Start () {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();


        P1 = transform.FindChild("Pet1").gameObject;
        P2 = transform.FindChild("Pet2").gameObject;
        P3 = transform.FindChild("Pet3").gameObject;
        P4 = transform.FindChild("Pet4").gameObject;
        P5 = transform.FindChild("Pet5").gameObject;

        // Must run after the lookups above, since Refresh uses DM and all five children.
        Refresh();

	}

    public void Refresh() {
        // A PetN from 1 to 5 activates the matching child and deactivates the other four.
        if (DM.PetN == 1) {
            P1.SetActive(true);
            P2.SetActive(false);
            P3.SetActive(false);
            P4.SetActive(false);
            P5.SetActive(false);
        }
        else if (DM.PetN == 2)
        {
            P1.SetActive(false);
            P2.SetActive(true);
            P3.SetActive(false);
            P4.SetActive(false);
            P5.SetActive(false);
        }
        else if (DM.PetN == 3)
        {
            P1.SetActive(false);
            P2.SetActive(false);
            P3.SetActive(true);
            P4.SetActive(false);
            P5.SetActive(false);
        }
        else if (DM.PetN == 4)
        {
            P1.SetActive(false);
            P2.SetActive(false);
            P3.SetActive(false);
            P4.SetActive(true);
            P5.SetActive(false);
        }
        else if (DM.PetN == 5)
        {
            P1.SetActive(false);
            P2.SetActive(false);
            P3.SetActive(false);
            P4.SetActive(false);
            P5.SetActive(true);
        }
        else {
            P1.SetActive(false);
            P2.SetActive(false);
            P3.SetActive(false);
            P4.SetActive(false);
            P5.SetActive(false);
        }
    }

}
