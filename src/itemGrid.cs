/*
 * Shows the player's consumables as a grid of eleven child slots: four potions, two bomb sizes,
 * four element bombs and a throw item. Refresh reads each count from DataManager, hides a slot
 * whose count is zero or below, and otherwise activates it with an "x N" quantity label. OnEnable
 * refreshes and then resets the grid's local position.
 */
using UnityEngine;
using System.Xml.Serialization;
using GoogleFu;

public class itemGrid : MonoBehaviour 
{
	DataManager DM;

	void OnEnable () 
	{
		Refresh();
		// Set after Refresh, so each time the panel is enabled the grid starts at the same spot,
		// (-265, 313, 0) in parent space.
		transform.localPosition=new Vector3(-265,313,0);
	}

	public void Refresh()
	{
		
		// DataManager is looked up on every call, so Refresh also works when called from outside,
		// such as by gridUpdate each FixedUpdate.
		DM=GameObject.Find("IORoot").GetComponent<DataManager>();

		// Every item repeats this pattern: a count of zero or less hides its slot, and any
		// positive count shows it with its itemN child reading, e.g., "x 3".
		if (DM.P1N<=0)
		{
			transform.FindChild("potion1").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("potion1").gameObject.SetActive(true);
			transform.FindChild("potion1").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.P1N;
		}
			
		if (DM.P2N<=0)
		{
			transform.FindChild("potion2").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("potion2").gameObject.SetActive(true);
			transform.FindChild("potion2").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.P2N;
		}
		
		if (DM.P3N<=0)
		{
			transform.FindChild("potion3").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("potion3").gameObject.SetActive(true);
			transform.FindChild("potion3").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.P3N;
		}
		if (DM.P4N<=0)
		{
			transform.FindChild("potion4").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("potion4").gameObject.SetActive(true);
			transform.FindChild("potion4").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.P4N;
		}
		
		
		if (DM.Bomb1N<=0)
		{
			transform.FindChild("minibomb").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("minibomb").gameObject.SetActive(true);
			transform.FindChild("minibomb").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.Bomb1N;
		}

		if (DM.Bomb2N<=0)
		{
			transform.FindChild("bomb").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("bomb").gameObject.SetActive(true);
			transform.FindChild("bomb").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.Bomb2N;
		}		
		

		if (DM.FirBomN<=0)
		{
			transform.FindChild("firebomb").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("firebomb").gameObject.SetActive(true);
			transform.FindChild("firebomb").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.FirBomN;
		}
		
		if (DM.IceBomN<=0)
		{
			transform.FindChild("icebomb").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("icebomb").gameObject.SetActive(true);
			transform.FindChild("icebomb").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.IceBomN;
		}
		
		if (DM.EleBomN<=0)
		{
			transform.FindChild("elecbomb").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("elecbomb").gameObject.SetActive(true);
			transform.FindChild("elecbomb").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.EleBomN;
		}
		
		if (DM.LanBomN<=0)
		{
			transform.FindChild("landbomb").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("landbomb").gameObject.SetActive(true);
			transform.FindChild("landbomb").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.LanBomN;
		}

		// The child names, including the capitalized Throw, must match the scene hierarchy
		// exactly, or FindChild returns nothing.
		if (DM.ThrowN<=0)
		{
			transform.FindChild("Throw").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Throw").gameObject.SetActive(true);
			transform.FindChild("Throw").FindChild("itemN").GetComponent<UILabel>().text="x "+DM.ThrowN;
		}
		
		// Disabling and re-enabling the UIGrid runs its enable handling again after the set of
		// active slots has changed.
		gameObject.GetComponent<UIGrid>().enabled=false;
		gameObject.GetComponent<UIGrid>().enabled=true;
		
	}
}
