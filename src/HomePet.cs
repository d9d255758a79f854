/*
 * Shows child pets Pet1 to Pet5 according to DataManager's ownership flags, with AllOn first
 * marking all five as owned. Refresh then hides the pet whose number equals DM.PetN and shows the
 * rest by ownership. A PetN outside 1 to 5 leaves every pet as it is.
 */
using UnityEngine;

public class HomePet : MonoBehaviour {

    DataManager DM;
    GameObject P1, P2, P3, P4, P5;
    public bool AllOn;

	// Use this for initialization
	void Start () {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        // AllOn writes to DataManager itself, so the ownership holds for everything else that
        // reads those flags.
        if (AllOn){
            DM.Pet1 = true;
            DM.Pet2 = true;
            DM.Pet3 = true;
            DM.Pet4 = true;
            DM.Pet5 = true;
        }
        P1 = transform.FindChild("Pet1").gameObject;
        P2 = transform.FindChild("Pet2").gameObject;
        P3 = transform.FindChild("Pet3").gameObject;
        P4 = transform.FindChild("Pet4").gameObject;
        P5 = transform.FindChild("Pet5").gameObject;
        P1.SetActive(DM.Pet1);
        P2.SetActive(DM.Pet2);
        P3.SetActive(DM.Pet3);
        P4.SetActive(DM.Pet4);
        P5.SetActive(DM.Pet5);
        Refresh();
	}

    /// <summary>
    /// Needs Start to have run first, since DM and P1 to P5 are set there. With PetN 3 and Pet1 and
    /// Pet3 owned, Pet1 is shown and Pet3 hidden.
    /// </summary>
    public void Refresh()
    {
        if (DM.PetN == 1){
            P2.SetActive(DM.Pet2);
            P3.SetActive(DM.Pet3);
            P4.SetActive(DM.Pet4);
            P5.SetActive(DM.Pet5);
            P1.SetActive(false);
        }else if (DM.PetN == 2){
            P1.SetActive(DM.Pet1);
            P3.SetActive(DM.Pet3);
            P4.SetActive(DM.Pet4);
            P5.SetActive(DM.Pet5);
            P2.SetActive(false);
        }else if (DM.PetN == 3){
            P1.SetActive(DM.Pet1);
            P2.SetActive(DM.Pet2);
            P4.SetActive(DM.Pet4);
            P5.SetActive(DM.Pet5);
            P3.SetActive(false);
        }else if (DM.PetN == 4){
            P1.SetActive(DM.Pet1);
            P2.SetActive(DM.Pet2);
            P3.SetActive(DM.Pet3);
            P5.SetActive(DM.Pet5);
            P4.SetActive(false);
        }else if (DM.PetN == 5){
            P1.SetActive(DM.Pet1);
            P2.SetActive(DM.Pet2);
            P3.SetActive(DM.Pet3);
            P4.SetActive(DM.Pet4);
            P5.SetActive(false);
        }
    }
}
