/*
 * Cycles the selected item through eleven item names with the L1 and R1 inputs, skipping items
 * whose count on DM is zero. Refresh reads DM.CurrentItem and the per-item counts. It puts the
 * nearest stocked item before the current one into L1item and the nearest stocked item after it
 * into R1item. On a press, Update refreshes, writes the chosen neighbour back to DM.CurrentItem,
 * refreshes again for the new item and then calls IB.Refresh. In R1 order the cycle is potion1,
 * potion2, potion3, potion4, minibomb, bomb, firebomb, icebomb, elecbomb, landbomb, Throw, then
 * back to potion1.
 */
using UnityEngine;

public class L1R1Changeitem : MonoBehaviour {
	/// <summary>
	/// Looked up once in Start on the IORoot object; Refresh reads CurrentItem and the eleven stock
	/// counts from it, and Update writes CurrentItem.
	/// </summary>
	DataManager DM;
	/// <summary>
	/// Nearest stocked item before the current one in the cycle. It keeps its previous value when
	/// no count is above zero or when CurrentItem matches none of the eleven names, and Update then
	/// writes that previous value into CurrentItem.
	/// </summary>
	public string L1item;
	/// <summary>
	/// Nearest stocked item after the current one, with the same keep-previous-value rule as
	/// L1item.
	/// </summary>
	public string R1item;
	/// <summary>
	/// Taken from this same GameObject, so an ItemBtn component must sit beside this one.
	/// </summary>
	ItemBtn IB;
    Ch_Joystick CM;

	// Use this for initialization
	void Start () 
	{
		// These lookups go by object name, so the scene needs objects named Player and IORoot
		// carrying these components by the time Start runs.
		CM = GameObject.Find("Player").GetComponent<Ch_Joystick>();
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();	
		IB = GetComponent<ItemBtn>();
	}

	/// <summary>
	/// Each branch handles one CurrentItem value and runs two if/else chains. The L1 chain walks
	/// the cycle backwards from the item just before the current one, and the R1 chain walks
	/// forwards from the item just after; each takes the first item whose count is above zero. Both
	/// chains end on the current item itself, so if it is the only one in stock both fields become
	/// it. Example: CurrentItem potion2 with P1N 0, ThrowN 0 and LanBomN 3 gives L1item landbomb;
	/// with P3N 0, P4N 0 and Bomb1N 2 it gives R1item minibomb.
	/// </summary>
	void Refresh()
	{
		// Comparisons are exact and case sensitive, and the item names must match the strings
		// written into L1item and R1item below, including the capital T in Throw.
		if(DM.CurrentItem == "potion1")
		{
			// potion1 is first in the cycle, so walking backwards wraps straight to Throw at the
			// end.
			if(DM.ThrowN>0)
			{ L1item = "Throw";}
			
			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}

			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{	L1item = "potion4";}

			else if(DM.P3N>0)
			{	L1item = "potion3";}

			else if(DM.P2N>0)
			{	L1item = "potion2";}

			else if(DM.P1N>0)
			{	L1item = "potion1";}

			// Forwards from potion1; potion1 itself is tried last, so it is picked only when
			// nothing else is in stock.
			if(DM.P2N>0)
			{R1item = "potion2";}

			else if(DM.P3N>0)
			{	R1item = "potion3";}

			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}			

			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}

			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}

			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{R1item = "Throw";}

			else if(DM.P1N>0)
			{	R1item = "potion1";}
		}

		else if(DM.CurrentItem == "potion2")
		{
			// Backwards from potion2: potion1 first, then wrap to Throw and down through the
			// bombs.
			if(DM.P1N>0)
			{	L1item = "potion1";}

			else if(DM.ThrowN>0)
			{L1item = "Throw";}
			
			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{	L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			// Forwards from potion2, wrapping after Throw to potion1 and ending on potion2.
			if(DM.P3N>0)
			{	R1item = "potion3";}

			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}			

			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}

			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}

			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}

			else if(DM.P2N>0)
			{	R1item = "potion2";}
		}

		else if(DM.CurrentItem == "potion3")
		{
			// Backwards: potion2, potion1, then wrap to Throw.
			if(DM.P2N>0)
			{	L1item = "potion2";}

			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}

			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{	L1item = "potion4";}

			else if(DM.P3N>0)
			{	L1item = "potion3";}

			// Forwards: potion4 first, then on into the bombs.
			if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}			

			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}

			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}

			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}

			else if(DM.P3N>0)
			{	R1item = "potion3";}
		}

		else if(DM.CurrentItem == "potion4")
		{
			// Backwards through the three lower potions before wrapping to Throw.
			if(DM.P3N>0)
			{	L1item = "potion3";}

			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}

			else if(DM.ThrowN>0)
			{	L1item = "Throw";}

			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{	L1item = "potion4";}

			// potion4 is the last potion, so the forward walk starts at minibomb.
			if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}			

			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}

			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}

			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}

			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}
		}

		else if(DM.CurrentItem == "minibomb")
		{
			// minibomb's predecessor is potion4, so the backward walk goes through the potions
			// first.
			if(DM.P4N>0)
			{L1item = "potion4";}

			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}

			else if(DM.P1N>0)
			{	L1item = "potion1";}

			else if(DM.ThrowN>0)
			{	L1item = "Throw";}

			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}



			// Forwards from minibomb: bomb, firebomb, icebomb, elecbomb, landbomb, Throw, then the
			// potions.
			if(DM.Bomb2N>0)
			{	R1item = "bomb";}			
			
			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}
			
			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}
			
			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
		}

		else if(DM.CurrentItem == "bomb")
		{
			// Backwards from bomb: minibomb, then the potions from potion4 down.
			if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
						
			else if(DM.P4N>0)
			{L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}

			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}

			// Forwards from bomb, starting at firebomb.
			if(DM.FirBomN>0)
			{	R1item = "firebomb";}
			
			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}
			
			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}
		}
		else if(DM.CurrentItem == "firebomb")
		{
			// Backwards from firebomb: bomb, minibomb, then the potions.
			if(DM.Bomb2N>0)
			{	L1item = "bomb";}

			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
						
			else if(DM.P4N>0)
			{L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}
			
			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}
			
			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}
			
			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}

			// Forwards from firebomb, starting at icebomb.
			if(DM.IceBomN>0)
			{	R1item = "icebomb";}
			
			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}
			
			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}
		}

		else if(DM.CurrentItem == "icebomb")
		{
			// Backwards from icebomb, starting at firebomb.
			if(DM.FirBomN>0)
			{	L1item = "firebomb";}

			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
						
			else if(DM.P4N>0)
			{L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}
			
			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}
			
			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			// Forwards from icebomb: elecbomb, landbomb, Throw, then wrap to potion1.
			if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}
			
			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}
			
			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}
		}

		else if(DM.CurrentItem == "elecbomb")
		{
			// Backwards from elecbomb, starting at icebomb.
			if(DM.IceBomN>0)
			{	L1item = "icebomb";}

			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}

			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}
			
			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}
			
			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}

			// Forwards from elecbomb: landbomb, then Throw, then wrap to the potions.
			if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}
			
			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}
			
			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}
			
			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
		}

		else if(DM.CurrentItem == "landbomb")
		{
			// Backwards from landbomb, starting at elecbomb.
			if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}
			
			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}
			
			else if(DM.LanBomN>0)
			{	L1item = "landbomb";}

			// landbomb's successor is Throw, after which the walk wraps to potion1.
			if(DM.ThrowN>0)
			{	R1item = "Throw";}
			
			else if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}
			
			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}
			
			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}
			
			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
		}

		else if(DM.CurrentItem == "Throw")
		{
			// Backwards from Throw, starting at landbomb; Throw itself is the final fallback.
			if(DM.LanBomN>0)
			{	L1item = "landbomb";}
			
			else if(DM.EleBomN>0)
			{	L1item = "elecbomb";}
			
			else if(DM.IceBomN>0)
			{	L1item = "icebomb";}
			
			else if(DM.FirBomN>0)
			{	L1item = "firebomb";}
			
			else if(DM.Bomb2N>0)
			{	L1item = "bomb";}
			
			else if(DM.Bomb1N>0)
			{	L1item = "minibomb";}
			
			else if(DM.P4N>0)
			{L1item = "potion4";}
			
			else if(DM.P3N>0)
			{	L1item = "potion3";}
			
			else if(DM.P2N>0)
			{	L1item = "potion2";}
			
			else if(DM.P1N>0)
			{	L1item = "potion1";}
			
			else if(DM.ThrowN>0)
			{	L1item = "Throw";}

			// Throw is last in the cycle, so the forward walk wraps straight to potion1.
			if(DM.P1N>0)
			{	R1item = "potion1";}
			
			else if(DM.P2N>0)
			{	R1item = "potion2";}
			
			else if(DM.P3N>0)
			{	R1item = "potion3";}
			
			else if(DM.P4N>0)
			{	R1item = "potion4";}

			else if(DM.Bomb1N>0)
			{	R1item = "minibomb";}
			
			else if(DM.Bomb2N>0)
			{	R1item = "bomb";}
			
			else if(DM.FirBomN>0)
			{	R1item = "firebomb";}
			
			else if(DM.IceBomN>0)
			{	R1item = "icebomb";}
			
			else if(DM.EleBomN>0)
			{	R1item = "elecbomb";}
			
			else if(DM.LanBomN>0)
			{	R1item = "landbomb";}
			
			else if(DM.ThrowN>0)
			{	R1item = "Throw";}
		}

		else
		{
		}




	}

	/// <summary>
	/// Switches the current item on an L1 or R1 press.
	/// </summary>
	void Update () 
	{            
            // With Time.timeScale at zero, neither button changes the item.
            if (Time.timeScale > 0)
            {
            	// L1 is tested first and R1 sits in the else branch, so when both report a press
            	// in the same frame only L1 applies.
            	if (CM.playerInput.L1.WasPressed)
            	{

            		// Recomputes the neighbours from the counts as they are now, since they may
            		// have changed since the last switch.
            		Refresh();
            		DM.CurrentItem = L1item;
            		// The second Refresh recomputes both neighbours around the newly chosen item,
            		// so the next press starts from correct values.
            		Refresh();
            		// Called only after CurrentItem and both neighbour fields are updated.
            		IB.Refresh();
            	}
            	else if(CM.playerInput.R1.WasPressed)
            	{
            		// Same three steps as the L1 branch, moving forward to R1item.
            		Refresh();
            		DM.CurrentItem = R1item;
            		Refresh();
            		IB.Refresh();
            	}
            }
	}
}
