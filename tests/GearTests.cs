/*
 * Tests the equipment screens: equipping weapons and defensive gear from inventory buttons, the
 * stats recomputed in DataManager, the sprites shown on the player, the weapon trail and collider,
 * the inventory grid and its locks, and the title and description labels. Player builds a player
 * showing default gear sprites, Root an inactive UI root, Slot an icon with itemchild labels and
 * Button an inventory entry whose button sits under the icon. Each test wires its objects while
 * they are inactive and then activates them, so the components start with every reference in
 * place. Results are read back through DataManager fields, sprite names, label text and the
 * PlayMaker global WeaponType.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class GearTests : SceneTest
{
	/// <summary>
	/// The clip every button is given; tests check it is the last clip the button's AudioSource
	/// played.
	/// </summary>
	readonly AudioClip click = new AudioClip();
	DataManager dm;

	static GameObject Root()
	{
		GameObject r = Make("UI Root");
		r.SetActive(false);
		return r;
	}

	// The player: the weapon (sprite, collider, trail and its two points) and the body parts.
	static GameObject Player()
	{
		GameObject p = Make("Player");
		p.SetActive(false);
		GameObject w = Make("Weapon", p, typeof(tk2dSprite), typeof(BoxCollider2D), typeof(WeaponChange));
		WeaponChange wc = w.GetComponent<WeaponChange>();
		wc.sprite = w.GetComponent<tk2dSprite>();
		wc.sprite.SetSprite("Spear3");
		wc.Trail = Make("Trail", w, typeof(Xft.XWeaponTrail));
		wc.PointStart = Make("Start", w, typeof(Startpoint)).transform;
		wc.PointEnd = Make("End", w, typeof(Endtpoint)).transform;
		wc.PointStart.GetComponent<Startpoint>().Weapon = wc.PointEnd.GetComponent<Endtpoint>().Weapon = w;
		// Each entry is object:sprite; both boots of a pair share a sprite and the top parts use
		// the B variant.
		foreach (string part in "Shield:Shield2 Body:Armor3 Helmet:Helmet4 BootL:Boot5A BootR:Boot5A BootLT:Boot5B BootRT:Boot5B".Split(' '))
		{
			string[] s = part.Split(':');
			Make(s[0], p, typeof(tk2dSprite), typeof(ShieldChange)).GetComponent<tk2dSprite>().SetSprite(s[1]);
		}
		return p;
	}

	/// <summary>
	/// The sprite name a player part shows now, found by object name.
	/// </summary>
	static string Shown(string part) { return GameObject.Find(part).GetComponent<tk2dSprite>().CurrentSprite.name; }
	static string Sprite(GameObject go) { return go.GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// Reads a label under the slot's itemchild, as built by Slot.
	/// </summary>
	static string Text(GameObject go, string child) { return go.transform.Find("itemchild").Find(child).GetComponent<UILabel>().text; }

	// An icon showing an item, with its title and description under itemchild.
	static GameObject Slot(string name, GameObject parent, params Type[] types)
	{
		// UISprite is always first, followed by any extra component types asked for.
		GameObject s = Make(name, parent, new[] { typeof(UISprite) }.Concat(types).ToArray());
		GameObject c = Make("itemchild", s);
		Make("itemName", c, typeof(UILabel), typeof(itemTitle));
		Make("itemDesc", c, typeof(UILabel), typeof(itemDesc));
		return s;
	}

	// An inventory entry showing the item, with the button two levels under it.
	T Button<T>(string item, GameObject parent) where T : Component
	{
		// The icon's spriteName is set to the item, which the tests expect clicking the button to
		// equip.
		GameObject icon = Make(item, parent, typeof(UISprite));
		icon.GetComponent<UISprite>().spriteName = item;
		return Make("Btn", Make("Bg", icon), typeof(AudioSource), typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// The one CurrentItem slot shared by every Weapon button in a test; ?? makes it on first use
	/// only.
	/// </summary>
	GameObject current;
	SetWeapon Weapon(GameObject ui, string item)
	{
		current = current ?? Slot("CurrentItem", ui);
		SetWeapon b = Button<SetWeapon>(item, ui);
		b.UIWeapon = click;
		b.CurrentItem = current;
		return b;
	}

	[Fact]
	public void SetWeaponEquipsTheWeaponPlacesTheTrailAndRecomputes()
	{
		dm = MakeIORoot();
		Player().SetActive(true);
		GameObject ui = Root();
		SetWeapon b = Weapon(ui, "Dagger2");
		ui.SetActive(true);
		BoxCollider2D box = GameObject.Find("Weapon").GetComponent<BoxCollider2D>();
		// Size 1 x 6 with offset 0.5 puts the expected trail points at 0.5 - 3 = -2.5 and 0.5 + 3
		// = 3.5.
		box.size = new Vector2(1, 6);
		box.offset = new Vector2(0, 0.5f);
		b.SendMessage("OnClick");
		Assert.Same(click, b.GetComponent<AudioSource>().lastClip);
		Assert.Equal("Dagger2", dm.Weapon);
		Assert.Equal("Dagger2", Shown("Weapon"));
		// Dagger2 is expected to set WeaponType 2 and attack speed 12.
		Assert.Equal(2, FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value);
		Assert.Equal(12, dm.Atksp);
		Assert.Equal(-2.5f, GameObject.Find("Start").transform.localPosition.y);
		Assert.Equal(3.5f, GameObject.Find("End").transform.localPosition.y);
		// The weapon collider is expected to be a trigger and disabled after equipping.
		Assert.True(box.isTrigger && !box.enabled);
		Assert.Equal(20, dm.rATK);
		Assert.Equal(7, dm.rCrit);
		Assert.Equal("Dagger2", Sprite(current));
		Assert.Equal("Dagger 2", Text(current, "itemName"));
		// The Mace message switches the weapon to Mace1 and speed 20.
		GameObject.Find("Weapon").SendMessage("Mace");
		Assert.Equal(new[] { "Mace1", "Mace1" }, new[] { dm.Weapon, Shown("Weapon") });
		Assert.Equal(20, dm.Atksp);
	}

	[Theory]
	[InlineData("Mace1", 0, 20)]
	[InlineData("Axe1", 1, 20)]
	[InlineData("Sword1", 3, 15)]
	[InlineData("Spear1", 4, 20)]
	public void TheWeaponsFirstTwoLettersSetTypeAndSpeed(string item, int type, int speed)
	{
		dm = MakeIORoot();
		// Starting from Dagger1 means every case changes the weapon type.
		dm.Weapon = "Dagger1";
		Player().SetActive(true);
		GameObject ui = Root();
		SetWeapon b = Weapon(ui, item);
		ui.SetActive(true);
		b.SendMessage("OnClick");
		Assert.Equal(type, FsmVariables.GlobalVariables.FindFsmInt("WeaponType").Value);
		Assert.Equal(speed, dm.Atksp);
	}

	[Fact]
	public void SetDefEqDressesEachSlotAndRecomputes()
	{
		dm = MakeIORoot();
		Player().SetActive(true);
		GameObject ui = Root();
		current = Slot("CurrentItem", ui);
		SetDefEq[] buttons = new[] { "Shield3", "Armor2", "Helmet5", "Boot4" }.Select(item =>
		{
			SetDefEq b = Button<SetDefEq>(item, ui);
			b.UIWeapon = click; b.CurrentItem = current;
			// Exactly one slot flag is true per button, matching the item it holds.
			b.Shield = item == "Shield3"; b.Armor = item == "Armor2"; b.Helmet = item == "Helmet5"; b.Boot = item == "Boot4";
			return b;
		}).ToArray();
		ui.SetActive(true);
		foreach (SetDefEq b in buttons) b.SendMessage("OnClick");
		Assert.Equal(new[] { "Shield3", "Armor2", "Helmet5", "Boot4" }, new[] { dm.Shield, dm.Armor, dm.Helmet, dm.Boots });
		// Boots fill four sprites: Boot4A on the lower pair, Boot4B on the upper pair.
		Assert.Equal(new[] { "Shield3", "Armor2", "Helmet5", "Boot4A", "Boot4A", "Boot4B", "Boot4B" },
			"Shield Body Helmet BootL BootR BootLT BootRT".Split(' ').Select(Shown));
		Assert.Equal("Boot4", Sprite(current));
		Assert.Equal("Boots 4", Text(current, "itemName"));
		// Stats expected after all four items: DEF 53, HP 390, SP 125.
		Assert.Equal(new[] { 53, 390, 125 }, new[] { dm.rDEF, dm.rHP, dm.rSP });
	}

	[Fact]
	public void EmptySavedGearIsSeededFromTheSpritesShown()
	{
		dm = MakeIORoot();
		// Empty saved gear is filled from the sprites the player shows; the boots keep only the
		// base name without the A or B suffix.
		dm.Weapon = dm.Shield = dm.Armor = dm.Helmet = dm.Boots = "";
		Player().SetActive(true);
		Assert.Equal(new[] { "Spear3", "Shield2", "Armor3", "Helmet4", "Boot5" }, new[] { dm.Weapon, dm.Shield, dm.Armor, dm.Helmet, dm.Boots });
		Assert.Equal("Boot5A", Shown("BootL"));
	}

	[Fact]
	public void RefreshEqShowsTheGearByNameAndHeadoffPutsHelmet0Back()
	{
		dm = MakeIORoot();
		dm.Helmet = "Helmet5";
		// Stats are computed with Helmet5 before the player starts.
		dm.EqStatus();
		Player().SetActive(true);
		GameObject ui = Root();
		// Six slots; the fifth is the helmet, and potion00 is expected to show blank0 when no
		// potion is held.
		string[] slots = "Armor00 Weapon00 Shield00 Boots00 Helmet00 potion00".Split(' ');
		GameObject helmet = slots.Select(s => Slot(s, ui, typeof(RefreshEq))).ToArray()[4];
		Headoff off = Make("Off", helmet.transform.Find("itemchild").gameObject, typeof(AudioSource), typeof(Headoff)).GetComponent<Headoff>();
		ui.SetActive(true);
		Assert.Equal(new[] { "Armor1", "Sword1", "Shield1", "Boot1", "Helmet5", "blank0" }, slots.Select(s => Sprite(GameObject.Find(s))));
		Assert.Equal("Helmet 5", Text(helmet, "itemName"));
		// Helmet5 brings DEF to 31; taking it off brings it back to 11, a 20-point drop.
		Assert.Equal(31, dm.rDEF);
		off.SendMessage("OnClick");
		Assert.Equal("Helmet0", dm.Helmet);
		Assert.Equal("Helmet0", Sprite(helmet));
		Assert.Equal("Helmet0", Shown("Helmet"));
		Assert.Equal("Helmet 0", Text(helmet, "itemName"));
		// Helmet0 has no stat lines, so the description keeps only the empty colour pair and the
		// text.
		Assert.Equal("[000000][-][000000]Protects the head.[-]", Text(helmet, "itemDesc"));
		Assert.Equal(11, dm.rDEF);
	}

	// The preview: SelectedItem / Sprite / item, with an EqDesc label under item.
	static GameObject Preview(GameObject ui)
	{
		// The preview path is SelectedItem/Sprite/item, with a Desc label under item.
		GameObject item = Make("item", Make("Sprite", Make("SelectedItem", ui)), typeof(UISprite));
		Make("Desc", item, typeof(UILabel), typeof(EqDesc));
		return item;
	}

	[Fact]
	public void InventoryShowsOwnedHelmetsUnlockedAndTheyPreviewOnClickOrHover()
	{
		dm = MakeIORoot();
		// Only Helmet2 and Helmet11 are owned among the eleven entries.
		dm.Helmet2 = dm.Helmet11 = true;
		GameObject ui = Root();
		GameObject item = Preview(ui), selected = item.transform.parent.parent.gameObject;
		GameObject grid = Make("Grid", ui, typeof(UIGrid), typeof(Inventory));
		grid.GetComponent<UIGrid>().cellWidth = 100;
		grid.GetComponent<Inventory>().Helmet = true;
		for (int n = 1; n <= 11; n++)
		{
			GameObject e = Make("Helmet" + n, grid, typeof(AudioSource), typeof(SelectEq));
			Make("Lock", Make("Sprite", e, typeof(UISprite)), typeof(itemlock));
			e.GetComponent<SelectEq>().SelectedItem = selected;
			e.GetComponent<SelectEq>().button = click;
		}
		GameObject armor = Make("Armor2", ui, typeof(AudioSource), typeof(SetChildSprite));
		Make("item", armor, typeof(UISprite));
		armor.GetComponent<SetChildSprite>().SelectedItem = selected;
		ui.SetActive(true);
		EngineLoop.Step();
		Transform h2 = grid.transform.Find("Helmet2"), h11 = grid.transform.Find("Helmet11");
		// The grid is expected to keep only owned entries, laid out by cellWidth 100, so the
		// second sits at x 100.
		Assert.Equal(new[] { h2, h11 }, grid.GetComponent<UIGrid>().GetChildList());
		Assert.Equal(100f, h11.localPosition.x);
		// The lock under each owned entry is expected to be gone.
		Assert.Null(h2.Find("Sprite").Find("Lock"));
		Assert.Null(h11.Find("Sprite").Find("Lock"));
		h2.SendMessage("OnHover", true);
		armor.SendMessage("OnHover", true);
		// Under the default scheme, hover does not change the preview.
		Assert.Equal("", Sprite(item));
		// Under the controller scheme, hover previews the item, plays the click at volume 0.3 and
		// writes its stats.
		UICamera.currentScheme = UICamera.ControlScheme.Controller;
		h2.SendMessage("OnHover", true);
		Assert.Equal("Helmet2", Sprite(item));
		Assert.Same(click, h2.GetComponent<AudioSource>().lastClip);
		Assert.Equal(0.3f, h2.GetComponent<AudioSource>().lastVolume);
		Assert.Equal("[4A9EFFFF]Helmet 2[-]\n DEF + 6\n VIT + 2\n", GameObject.Find("Desc").GetComponent<UILabel>().text);
		// Clicking previews too, both for grid entries and for the SetChildSprite armor entry.
		h11.SendMessage("OnClick");
		Assert.Equal("Helmet11", Sprite(item));
		armor.SendMessage("OnClick");
		Assert.Equal("Armor2", Sprite(item));
	}

	[Fact]
	public void EqDescFollowsThePreviewEveryFrame()
	{
		MakeIORoot();
		GameObject ui = Root();
		UISprite item = Preview(ui).GetComponent<UISprite>();
		ui.SetActive(true);
		// Each name is set and one step run, so the label shows what EqDesc wrote for it; an empty
		// name gives an empty label.
		string[] shown = new[] { "Shield3", "Dagger5", "Mace6", "" }.Select(s =>
		{
			item.spriteName = s;
			EngineLoop.Step();
			return GameObject.Find("Desc").GetComponent<UILabel>().text;
		}).ToArray();
		Assert.Equal(new[] { "[4A9EFFFF]Shield 3[-]\n DEF + 15\n DEF + 2%", "[4A9EFFFF]Dagger 5[-]\n ATK + 50\n CRIT + 5%\n",
			"[4A9EFFFF]Mace 6[-]\n ATK + 60\n ATK + 6%\n", "" }, shown);
	}

	[Theory]
	[InlineData("Dagger5", "ATK + 50\nCRIT + 5%\n[-][ff0000]Fire[-]\n[000000]A quick dagger.")]
	[InlineData("Mace6", "ATK + 60\nATK + 6%\n[-][ffe400]Electric[-]\n[000000]A sturdy mace.")]
	[InlineData("Spear7", "ATK + 70\nDEX + 7\n[-][0000ff]Ice[-]\n[000000]A long spear.")]
	[InlineData("Axe8", "ATK + 80\nSTR + 8\n[-][eb5e00]Earth[-]\n[000000]A heavy axe.")]
	[InlineData("Shield3", "DEF + 15\nDEF + 2%\n[-][000000]Blocks attacks.")]
	[InlineData("Armor2", "DEF + 8\nHP + 40\n[-][000000]Protects the body.")]
	[InlineData("Boot4", "DEF + 8\nSP + 20\n[-][000000]Light boots.")]
	public void ItemDescListsNonZeroStatsAndTheElement(string name, string text)
	{
		MakeIORoot();
		GameObject ui = Root();
		Slot("Slot", ui).GetComponent<UISprite>().spriteName = name;
		ui.SetActive(true);
		// The description is wrapped in a black colour pair and lists only non-zero stats, then
		// the element for weapons, then the text.
		Assert.Equal("[000000]" + text + "[-]", Text(GameObject.Find("Slot"), "itemDesc"));
	}

	[Fact]
	public void ItemTitleShowsTheTitleKeepsItForNoNameAndBlankClearsIt()
	{
		MakeIORoot();
		GameObject ui = Root();
		GameObject slot = Slot("Slot", ui);
		ui.SetActive(true);
		string[] seen = new[] { "Helmet11", "", "blank" }.Select(s =>
		{
			slot.GetComponent<UISprite>().spriteName = s;
			GameObject c = slot.transform.Find("itemchild").gameObject;
			// Toggling itemchild off and on reruns its children's OnEnable, so the labels refresh
			// from the new sprite name.
			c.SetActive(false);
			c.SetActive(true);
			return Text(slot, "itemName") + "|" + Text(slot, "itemDesc");
		}).ToArray();
		string desc = "[000000]DEF + 33\nVIT + 11\n[-][000000]Protects the head.[-]";
		// An empty name keeps the previous title, blank clears it, and the description is left as
		// it was in both cases.
		Assert.Equal(new[] { "Helmet 11|" + desc, "Helmet 11|" + desc, "|" + desc }, seen);
	}

	[Fact]
	public void CheckItemHidesADropAlreadyOwned()
	{
		dm = MakeIORoot();
		// Helmet11 is owned and Axe3 is not, so only the Helmet11 drop is expected to hide itself.
		dm.Helmet11 = true;
		GameObject world = Root();
		foreach (string item in new[] { "Helmet11", "Axe3" })
		{
			GameObject d = Make(item, world, typeof(Rigidbody2D), typeof(AudioSource), typeof(CircleCollider2D), typeof(tk2dSprite), typeof(CheckItem), typeof(GetEquipment));
			GetEquipment g = d.GetComponent<GetEquipment>();
			g.sprite = d.GetComponent<tk2dSprite>();
			g.sprite.SetSprite(item);
			g.Effect = Make("Effect", d);
		}
		world.SetActive(true);
		EngineLoop.Step();
		Assert.False(world.transform.Find("Helmet11").gameObject.activeSelf);
		Assert.True(world.transform.Find("Axe3").gameObject.activeSelf);
	}
}
