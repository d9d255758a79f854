/*
 * Checks buying in the merchant menu and on the status page. Shop builds an inactive UI Root with
 * the pause button, two coin labels, a grid of weapons and a list of loose items, each entry
 * nested as item, Icon, Bg, Buy. It records each Buy object by item name, and EntryOf climbs back
 * to the item object, which is the part that hides. Status builds one label per stat, with price
 * buttons under STR, VIT and DEX, and the tests read prices and gold back from the labels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Separate success and failure clips, told apart by reference when checking what played.
	/// </summary>
	readonly AudioClip up = new AudioClip(), fail = new AudioClip();
	readonly Dictionary<string, GameObject> buy = new Dictionary<string, GameObject>();
	DataManager dm;
	GameObject menu, mcoin;

	// The merchant menu: a grid of every weapon ShopGrid lists, and the given items outside any grid.
	void Shop(int gold, params string[] items)
	{
		dm = MakeIORoot();
		dm.Gold = gold;
		GameObject ui = Make("UI Root");
		ui.SetActive(false);
		GameObject pause = Make("Pausebutton", ui, typeof(AudioSource), typeof(Pause));
		Make("CurrentCoin", ui, typeof(UILabel), typeof(CurrentCoin));
		menu = Make("Merchant", ui, typeof(MerchantMenu));
		// The merchant menu pauses through this button while it is open, as the first test checks.
		menu.GetComponent<MerchantMenu>().Pausebtn = pause;
		mcoin = Make("MCoin", menu, typeof(UILabel), typeof(CurrentCoin));
		GameObject grid = Make("Grid", menu, typeof(UIGrid), typeof(ShopGrid));
		// A cell width of 100 puts the second entry at x 100, so repositioning after a sale can be
		// seen.
		grid.GetComponent<UIGrid>().cellWidth = 100;
		ShopGrid sg = grid.GetComponent<ShopGrid>();
		sg.Weapon = sg.Axe = sg.Dagger = sg.Mace = sg.Spear = sg.Sword = true;
		// Axe5 comes first, so hiding it moves Axe1 from 100 to 0.
		foreach (string w in "Axe5 Axe1 Dagger3 Dagger5 Mace2 Mace3 Mace4 Spear2 Spear3 Sword3 Sword5".Split(' ')) Entry(w, grid, grid);
		GameObject list = Make("Items", menu);
		// Loose items get no grid, so their buy buttons have nothing to reposition.
		foreach (string i in items) Entry(i, list, null);
		ui.SetActive(true);
	}

	void Entry(string item, GameObject parent, GameObject grid)
	{
		GameObject icon = Make("Icon", Make(item, parent), typeof(UISprite));
		icon.GetComponent<UISprite>().spriteName = item;
		GameObject b = Make("Buy", Make("Bg", icon), typeof(BuyButton));
		Make("Label", b, typeof(UILabel));
		BuyButton bb = b.GetComponent<BuyButton>();
		bb.UpgradeSound = up; bb.failSound = fail; bb.Grid = grid; bb.MCoin = mcoin;
		buy[item] = b;
	}

	/// <summary>
	/// Climbs from Buy to Bg, then Icon, then the item object.
	/// </summary>
	GameObject EntryOf(string item) { return buy[item].transform.parent.parent.parent.gameObject; }
	static string Text(GameObject go) { return go.GetComponent<UILabel>().text; }
	static AudioClip Played() { return GameObject.Find("Pausebutton").GetComponent<AudioSource>().lastClip; }
	/// <summary>
	/// Reads an int count field of DataManager by its name.
	/// </summary>
	int Count(string field) { return (int)typeof(DataManager).GetField(field).GetValue(dm); }

	[Fact]
	public void BuyingGearTakesThePriceHidesTheEntryAndRefreshesTheCoins()
	{
		Shop(1000);
		Pause pause = GameObject.Find("Pausebutton").GetComponent<Pause>();
		Assert.True(pause.PAUSE);
		// Axe5 costs 500, so one buy from 1000 gold leaves 500, shown on both coin labels.
		Assert.Equal("500", Text(buy["Axe5"].transform.FindChild("Label").gameObject));
		Assert.Equal(100f, EntryOf("Axe1").transform.localPosition.x);
		buy["Axe5"].SendMessage("OnClick");
		Assert.Equal(500, dm.Gold);
		Assert.True(dm.Axe5);
		Assert.Same(up, Played());
		Assert.False(EntryOf("Axe5").activeSelf);
		Assert.Equal(0f, EntryOf("Axe1").transform.localPosition.x);
		Assert.Equal("500", Text(GameObject.Find("CurrentCoin")));
		Assert.Equal("500", Text(mcoin));
		// Closing the merchant menu lifts the pause.
		menu.SetActive(false);
		Assert.False(pause.PAUSE);
	}

	[Theory]
	[InlineData("potion1", "P1N", 50)]
	[InlineData("potion2", "P2N", 100)]
	[InlineData("potion3", "P3N", 200)]
	[InlineData("potion4", "P4N", 400)]
	[InlineData("Throw", "ThrowN", 10)]
	[InlineData("minibomb", "Bomb1N", 20)]
	[InlineData("bomb", "Bomb2N", 40)]
	[InlineData("firebomb", "FirBomN", 80)]
	[InlineData("icebomb", "IceBomN", 80)]
	[InlineData("elecbomb", "EleBomN", 80)]
	[InlineData("landbomb", "LanBomN", 80)]
	public void ItemsOutsideAGridAddOneEachAndStayForSale(string item, string count, int price)
	{
		// Gold for two buys plus one, so both buys succeed and exactly 1 is left.
		Shop(2 * price + 1, item);
		buy[item].SendMessage("OnClick");
		buy[item].SendMessage("OnClick");
		Assert.Equal(2, Count(count));
		Assert.Equal(1, dm.Gold);
		Assert.True(EntryOf(item).activeSelf);
		// Only the bought item's counter moved; every other count stays 0.
		Assert.Equal(new[] { 2 }, "P1N P2N P3N P4N ThrowN Bomb1N Bomb2N FirBomN IceBomN EleBomN LanBomN".Split(' ').Select(Count).Where(n => n != 0));
	}

	[Fact]
	public void TooLittleGoldOnlyPlaysTheFailSound()
	{
		// One gold short of Axe5's price of 500.
		Shop(499);
		buy["Axe5"].SendMessage("OnClick");
		Assert.Same(fail, Played());
		Assert.Equal(499, dm.Gold);
		Assert.False(dm.Axe5);
		Assert.True(EntryOf("Axe5").activeSelf);
		Assert.Equal("499", Text(mcoin));
	}

	[Theory]
	[InlineData("Axe1", 100)]
	[InlineData("Dagger3", 300)]
	[InlineData("Mace2", 200)]
	[InlineData("Spear2", 200)]
	[InlineData("Sword3", 300)]
	public void EveryListedWeaponIsGrantedForExactlyItsPrice(string item, int price)
	{
		Shop(price);
		buy[item].SendMessage("OnClick");
		Assert.Equal(0, dm.Gold);
		Assert.True((bool)typeof(DataManager).GetField(item).GetValue(dm));
		// Reopening the menu keeps an owned weapon hidden.
		menu.SetActive(false);
		menu.SetActive(true);
		Assert.False(EntryOf(item).activeSelf);
	}

	[Fact]
	public void EmptyAndBlankEntriesHideThemselves()
	{
		Shop(0, "", "blank");
		Assert.False(EntryOf("").activeSelf);
		Assert.False(EntryOf("blank").activeSelf);
	}

	readonly Dictionary<string, StatusButton> plus = new Dictionary<string, StatusButton>();

	// The status page: a getstatus label for each stat (a buy button under STR, VIT and DEX) and money.
	GameObject Status(int gold)
	{
		dm = MakeIORoot();
		dm.Gold = gold;
		GameObject ui = Make("Status");
		ui.SetActive(false);
		foreach (string s in "STR VIT DEX HP SP ATK DEF CRIT PEN".Split(' '))
		{
			GameObject l = Make(s, ui, typeof(UILabel), typeof(getstatus));
			// Only STR, VIT and DEX get a Plus button with a price label.
			if (!"STR VIT DEX".Contains(s)) continue;
			StatusButton b = Make("Plus", l, typeof(AudioSource), typeof(StatusButton)).GetComponent<StatusButton>();
			b.StatusLabel = Make("Price", b.gameObject, typeof(UILabel));
			b.UpgradeSound = up; b.failSound = fail;
			plus[s] = b;
		}
		Make("money", ui, typeof(UILabel), typeof(StatusLabel));
		return ui;
	}

	string Price(string stat) { return Text(plus[stat].StatusLabel); }
	static string Text(string name) { return Text(GameObject.Find(name)); }

	[Fact]
	public void BuyingDexRaisesItTakesTheGoldAndRefreshesTheLabels()
	{
		GameObject ui = Status(30100);
		// DEX 1999 costs 1999 × 15 + 100 = 30085, leaving 15 of the 30100 gold; at 2000 the next
		// level costs 30100.
		dm.STR = 4; dm.DEX = 1999; dm.Weapon = "Axe2";
		ui.SetActive(true);
		EngineLoop.Step();
		Assert.Equal("30085", Price("DEX"));
		plus["DEX"].SendMessage("OnClick");
		Assert.Equal(2000, dm.DEX);
		Assert.Equal(15, dm.Gold);
		Assert.Same(up, plus["DEX"].GetComponent<AudioSource>().lastClip);
		Assert.Equal("30100", Price("DEX"));
		// The labels are expected to reflect the raised DEX and the Axe2 weapon, and money shows
		// the 15 left.
		Assert.Equal(new[] { "4 + 2", "2000 + 0", "320", "105", "438", "11", "605%", "1,001", "15" },
			"STR DEX HP SP ATK DEF CRIT PEN money".Split(' ').Select(Text));
	}

	[Theory]
	[InlineData("STR", "ATK", "25")]
	[InlineData("VIT", "HP", "370")]
	[InlineData("DEX", "CRIT", "6%")]
	public void EachStatCostsItsLevelTimes15Plus100(string stat, string derived, string shown)
	{
		GameObject ui = Status(159);
		System.Reflection.FieldInfo f = typeof(DataManager).GetField(stat);
		// Level 4 costs 4 × 15 + 100 = 160, so 159 gold fails and changes nothing. At exactly 160
		// the buy succeeds, gold drops to 0 and the next price is 175.
		f.SetValue(dm, 4);
		ui.SetActive(true);
		AudioSource audio = plus[stat].GetComponent<AudioSource>();
		plus[stat].SendMessage("OnClick");
		Assert.Equal(4, f.GetValue(dm));
		Assert.Equal(159, dm.Gold);
		Assert.Same(fail, audio.lastClip);
		Assert.Equal("160", Price(stat));
		dm.Gold = 160;
		plus[stat].SendMessage("OnClick");
		Assert.Equal(5, f.GetValue(dm));
		Assert.Equal(0, dm.Gold);
		Assert.Same(up, audio.lastClip);
		Assert.Equal("175", Price(stat));
		Assert.Equal("5 + 0", Text(stat));
		// The derived stat label refreshes with the new level.
		Assert.Equal(shown, Text(derived));
	}
}
