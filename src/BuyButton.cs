/*
 * A shop buy button whose item is its grandparent's sprite name. OnEnable looks up the price in
 * the itemdata sheet and shows it, or hides the slot when the sprite is blank. OnClick spends
 * DataManager gold, then adds one to a consumable count or sets a gear unlock flag. It plays a
 * sound through the pause button's source, refreshes the shop grid, and refreshes both coin
 * displays.
 */
using UnityEngine;
using GoogleFu;

public class BuyButton : MonoBehaviour {

	DataManager DM;
	int Price;
	string Name;

	public AudioClip UpgradeSound;
	public AudioClip failSound;

	itemdata _itemstats;

	public GameObject Grid;
	public GameObject MCoin;

	AudioSource Audio0;

	void OnEnable(){
		_itemstats=itemdata.Instance;
		DM=GameObject.Find("IORoot").GetComponent<DataManager>();
		Name=transform.parent.parent.GetComponent<UISprite>().spriteName;
		// An empty or "blank" name leaves Price at its old value (zero on the first enable) and
		// deactivates the great-grandparent slot.
		if (Name!=string.Empty &&Name!="blank") {
			Price=int.Parse(_itemstats.GetRow(Name)._price);
		}else{
			transform.parent.parent.parent.gameObject.SetActive(false);
		}
		transform.FindChild("Label").GetComponent<UILabel>().text=Price.ToString();

		// Sounds play through the pause button's AudioSource, so they are not cut off when this
		// slot is deactivated after a purchase.
		Audio0=GameObject.Find("Pausebutton").GetComponent<AudioSource>();
	}
	
	void OnClick(){
		// Gold equal to the price is enough: 100 gold buys a 100 item and leaves 0.
		if (DM.Gold>=Price) {
			DM.Gold=DM.Gold-Price;
			if (Name=="potion1") {
				DM.P1N=DM.P1N+1;
			}
			else if (Name=="potion2") {
				DM.P2N=DM.P2N+1;
			}
			else if (Name=="potion3") {
				DM.P3N=DM.P3N+1;
			}
			else if (Name=="potion4") {
				DM.P4N=DM.P4N+1;
			}
			else if (Name=="Throw") {
				DM.ThrowN=DM.ThrowN+1;
			}
			else if (Name=="minibomb") {
				DM.Bomb1N=DM.Bomb1N+1;
			}
			else if (Name=="bomb") {
				DM.Bomb2N=DM.Bomb2N+1;
			}
			else if (Name=="firebomb") {
				DM.FirBomN=DM.FirBomN+1;
			}
			else if (Name=="icebomb") {
				DM.IceBomN=DM.IceBomN+1;
			}
			else if (Name=="elecbomb") {
				DM.EleBomN=DM.EleBomN+1;
			}
			else if (Name=="landbomb") {
				DM.LanBomN=DM.LanBomN+1;
			}
			else{
				// Gear names set one-time unlock flags rather than counts, so setting a flag that
				// is already true changes nothing.
				if (Name=="Axe1") {
					DM.Axe1=true;
				}
				if (Name=="Axe2") {
					DM.Axe2=true;
				}
				if (Name=="Axe3") {
					DM.Axe3=true;
				}
				if (Name=="Axe4") {
					DM.Axe4=true;
				}
				if (Name=="Axe5") {
					DM.Axe5=true;
				}
				if (Name=="Dagger1") {
					DM.Dagger1=true;
				}
				if (Name=="Dagger2") {
					DM.Dagger2=true;
				}
				if (Name=="Dagger3") {
					DM.Dagger3=true;
				}
				if (Name=="Dagger5") {
					DM.Dagger5=true;
				}
				if (Name=="Mace2") {
					DM.Mace2=true;
				}
				if (Name=="Mace3") {
					DM.Mace3=true;
				}
				if (Name=="Mace4") {
					DM.Mace4=true;
				}
				if (Name=="Spear1") {
					DM.Spear1=true;
				}
				if (Name=="Spear2") {
					DM.Spear2=true;
				}
				if (Name=="Spear3") {
					DM.Spear3=true;
				}
				if (Name=="Sword2") {
					DM.Sword2=true;
				}
				if (Name=="Sword3") {
					DM.Sword3=true;
				}
				if (Name=="Sword5") {
					DM.Sword5=true;
				}
				if (Name=="Shield2") {
					DM.Shield2=true;
				}
				if (Name=="Shield4") {
					DM.Shield4=true;
				}
				if (Name=="Shield6") {
					DM.Shield6=true;
				}
				if (Name=="Armor2") {
					DM.Armor2=true;
				}
				if (Name=="Armor3") {
					DM.Armor3=true;
				}
				if (Name=="Armor5") {
					DM.Armor5=true;
				}
				if (Name=="Armor6") {
					DM.Armor6=true;
				}
				if (Name=="Helmet1") {
					DM.Helmet1=true;
				}
				if (Name=="Helmet2") {
					DM.Helmet2=true;
				}
				if (Name=="Helmet4") {
					DM.Helmet4=true;
				}
				if (Name=="Helmet5") {
					DM.Helmet5=true;
				}
				if (Name=="Boot3") {
					DM.Boot3=true;
				}
				if (Name=="Boot4") {
					DM.Boot4=true;
				}
			}
			Audio0.PlayOneShot(UpgradeSound,1f);
			// When a grid is set, the list is rebuilt and the hover target is moved to it before
			// the bought slot is hidden.
			if (Grid!=null) {
				Grid.GetComponent<ShopGrid>().Refresh();
				UICamera.hoveredObject=Grid;
				transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}
		else{
			Audio0.PlayOneShot(failSound,1f);
		}
		// Both coin labels refresh after a failed purchase as well as a successful one.
		GameObject.Find("CurrentCoin").GetComponent<CurrentCoin>().Refresh();
		MCoin.GetComponent<CurrentCoin>().Refresh();
	}
}
