/*
 * Tests for the HUD quick-item button, its cooldown slider, the shoulder-key item ring, the slot
 * and potion cells, and the item grid. Build assembles the button with its icon, count label,
 * cooldown slider, hero, HUD2 text, recovery effect and pause objects under an inactive root.
 * stock and more fill in data and extra objects before one activation and step. Tests then click
 * or press keys, run time, and check icon, count, HP and the texts HUD2 shows.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuickItemTests : SceneTest
{
	GameObject root;
	DataManager dm;
	Ch_Joystick hero;
	ItemBtn ib;
	UISprite Icon { get { return ib.transform.FindChild("itemType").GetComponent<UISprite>(); } }
	UILabel Num { get { return ib.transform.FindChild("itemNum").GetComponent<UILabel>(); } }
	UISlider Slider { get { return ib.Cooldown.GetComponent<UISlider>(); } }

	// The quick button as the HUD holds it, with its cooldown slider, the hero, HUD2 and the pause button.
	void Build(string item, Action<DataManager> stock, Action more = null)
	{
		root = Make("Scene");
		root.SetActive(false);
		dm = MakeIORoot(root);
		dm.CurrentItem = item;
		stock(dm);
		Make("HUD2", root, typeof(HUDText), typeof(PlayerRecovery));
		hero = MakePlayer(root);
		// The hero's Recovery child starts off. A potion click turns it on.
		Make("Recovery", hero.gameObject).SetActive(false);
		Make("Pausebutton", root, typeof(Pause));
		Make("PAUSEMENU", Make("UI Root", root));
		GameObject b = Make("ItemBtn", root, typeof(UISprite), typeof(AudioSource), typeof(ItemBtn), typeof(L1R1Changeitem));
		b.GetComponent<UISprite>().height = 120;
		b.transform.localPosition = new Vector3(100, 40, 0);
		Make("itemType", b, typeof(UISprite)).GetComponent<UISprite>().height = 80;
		UILabel n = Make("itemNum", b, typeof(UILabel)).GetComponent<UILabel>();
		n.text = "0";
		n.fontSize = 30;
		ib = b.GetComponent<ItemBtn>();
		ib.Drink = new AudioClip();
		// The same cooldown object is shared by the button and the hero.
		ib.Cooldown = hero.CoolDown = Make("Cooldown", root, typeof(UISlider), typeof(CoolDown));
		Make("Foreground", ib.Cooldown, typeof(BoxCollider2D));
		CoolDown cd = ib.Cooldown.GetComponent<CoolDown>();
		cd.Slid = Slider;
		cd.IB = ib;
		ib.withClick = Make("withClick", root, typeof(UIToggle), typeof(UISprite));
		ib.ControllerCam = Make("ControllerCam", root, typeof(Camera)).GetComponent<Camera>();
		if (more != null) more();
		root.SetActive(true);
		EngineLoop.Step();
	}

	void Click() { ib.SendMessage("OnClick"); }

	void Tap(string key)
	{
		Input.Press(key);
		EngineLoop.Step();
		Input.Release(key);
		EngineLoop.Step();
	}

	void Shows(string sprite, string count, int type)
	{
		Assert.Equal((sprite, count, type), (Icon.spriteName, Num.text, ib.itemType));
	}

	HUDText Hud { get { return GameObject.Find("HUD2").GetComponent<HUDText>(); } }

	[Fact]
	public void PotionClickHealsATenthASecondForTenSecondsUnderCooldown()
	{
		Build("potion1", d => d.P1N = 2);
		Shows("potion1", "2", 1);
		dm.CurrentHP = 150;
		Click();
		// A potion1 click heals 10 at once (150→160) and uses one potion. The other nine ticks
		// arrive one per second, reaching 250 after 10 s.
		Assert.Equal((160, 1), (dm.CurrentHP, dm.P1N));
		Shows("potion1", "1", 1);
		Assert.True(hero.transform.FindChild("Recovery").gameObject.activeSelf);
		Assert.Same(ib.Drink, ib.GetComponent<AudioSource>().lastClip);
		Assert.InRange(Slider.value, 0.99f, 1f);
		EngineLoop.Run(5f);
		// The cooldown slider goes from 1 to 0.5 at 5 s, and its Foreground collider blocks
		// clicks. A click now uses nothing.
		Assert.Equal(0.5f, Slider.value, 2);
		Assert.True(ib.Cooldown.transform.FindChild("Foreground").GetComponent<BoxCollider2D>().enabled);
		Click();
		Assert.Equal(1, dm.P1N);
		EngineLoop.Run(5.1f);
		Assert.Equal(250, dm.CurrentHP);
		Assert.Equal(Enumerable.Repeat("10", 10), Hud.shown.Select(s => s.text));
		Assert.All(Hud.shown, s => Assert.Equal(Color.green, s.color));
		Assert.Equal((0f, true), (Slider.value, ib.CanUse));
		Assert.False(ib.Cooldown.transform.FindChild("Foreground").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void PotionSpendsNothingWhenNoneLeftOrFullAndFullHealStopsAtMaxAndAtZeroHP()
	{
		Build("potion1", d => d.P4N = 2);
		dm.CurrentHP = 100;
		Click();
		// The current item is potion1 but only potion4 is stocked. The click spends and heals
		// nothing and leaves the button usable.
		Assert.Equal((100, 2, true), (dm.CurrentHP, dm.P4N, ib.CanUse));
		dm.CurrentItem = "potion4";
		ib.Refresh();
		dm.CurrentHP = dm.rHP;
		Click();
		// At full HP the potion is not used.
		Assert.Equal((2, true), (dm.P4N, ib.CanUse));
		dm.CurrentHP = 100;
		Click();
		EngineLoop.Run(10.1f);
		// Full heal from 100 in steps of 32 stops at the cap: six 32s and a final 28, 220 in all.
		Assert.Equal((320, 1), (dm.CurrentHP, dm.P4N));
		Assert.Equal(new[] { "32", "32", "32", "32", "32", "32", "28" }, Hud.shown.Select(s => s.text));
		dm.CurrentHP = 100;
		Click();
		Assert.Equal((132, 0), (dm.CurrentHP, dm.P4N));
		// The last potion empties the stock, and the button falls back to the blank icon with type
		// 0.
		Shows("blank0", "0", 0);
		dm.CurrentHP = 0;
		EngineLoop.Run(3f);
		// With HP at 0 the heal stops after its first tick: seven earlier texts plus one make 8.
		Assert.Equal((0, 8), (dm.CurrentHP, Hud.shown.Count));
	}

	[Fact]
	public void FireKeyOnThrowableSendsThrowWithItsName()
	{
		Build("firebomb", d => d.FirBomN = 3);
		Shows("firebomb", "3", 2);
		Input.Press("L");
		EngineLoop.Step();
		Assert.Contains("Throw", hero.Movementfsm.SentEvents);
		// The L key sends "Throw" and records the item on the hero but does not spend it. The
		// count is still 3.
		Assert.Equal(("firebomb", 3, true), (hero.Currentitem, dm.FirBomN, ib.CanUse));
	}

	[Fact]
	public void BlankButtonTakesFirstItemInStockAndScalesByControllerSize()
	{
		Build("", d => { d.P3N = 2; d.Bomb1N = 1; d.ControllerSize = 0.3f; });
		// An empty current item takes the first stocked entry, potion3 ahead of Bomb1.
		Shows("potion3", "2", 1);
		Assert.Equal("potion3", dm.CurrentItem);
		// A ControllerSize of 0.3 is raised to 0.5, which halves heights 120/80, font 30 and
		// position (100,40).
		Assert.Equal(0.5f, dm.ControllerSize);
		Assert.Equal((0.5f, 60, 40, 15), (ib.ControllerCam.rect.height, ib.GetComponent<UISprite>().height, Icon.height, Num.fontSize));
		Assert.Equal(new Vector3(50, 20, 0), ib.transform.localPosition);
		dm.ControllerSize = 2f;
		ib.Change();
		// Scaling uses the original sizes, not the halved ones: 120×2 = 240 and (100,40)×2 =
		// (200,80).
		Assert.Equal((240, 160, 60), (ib.GetComponent<UISprite>().height, Icon.height, Num.fontSize));
		Assert.Equal(new Vector3(200, 80, 0), ib.transform.localPosition);
	}

	[Fact]
	public void ShoulderButtonsMoveRoundTheRingSkippingEmptyItems()
	{
		Build("potion2", d => { d.P2N = 1; d.P4N = 2; d.FirBomN = 1; });
		// Q steps backwards from potion2 past the empty potion1 and wraps to firebomb. E steps
		// forwards, wrapping back to potion2, and then passes the empty potion3 to potion4.
		Tap("Q");
		Shows("firebomb", "1", 2);
		Tap("E");
		Shows("potion2", "1", 1);
		Tap("E");
		Shows("potion4", "2", 1);
		Assert.Equal("potion4", dm.CurrentItem);
	}

	[Fact]
	public void QuickSlotAndPotionCellMakeTheClickedItemCurrent()
	{
		GameObject slot = null, cell = null, cur = null;
		Build("potion1", d => { d.P1N = 1; d.P2N = 4; d.Bomb2N = 5; }, () =>
		{
			slot = Make("bomb", root, typeof(AudioSource), typeof(QuickSet));
			Make("item", slot, typeof(UISprite));
			GameObject icon = Make("Icon", root, typeof(UISprite));
			icon.GetComponent<UISprite>().spriteName = "potion2";
			// The cell sits two levels below Icon, and clicking it selects that icon's sprite
			// name, "potion2".
			cell = Make("Cell", Make("Mid", icon), typeof(AudioSource), typeof(SetPotions));
			cur = Make("Current", root, typeof(UISprite));
			cur.GetComponent<UISprite>().spriteName = "potion1";
			cell.GetComponent<SetPotions>().CurrentItem = cur;
			GameObject child = Make("itemchild", cur);
			Make("Desc", child, typeof(UILabel), typeof(PotionDesc));
			Make("Num", child, typeof(UILabel), typeof(potionNum));
		});
		slot.SendMessage("OnClick");
		// The quick slot makes its own object name the current item.
		Assert.Equal("bomb", dm.CurrentItem);
		Shows("bomb", "5", 2);
		cell.SendMessage("OnClick");
		Assert.Equal(("potion2", "potion2"), (dm.CurrentItem, cur.GetComponent<UISprite>().spriteName));
		Transform child = cur.transform.FindChild("itemchild");
		Assert.Equal(("Heals 300 HP over time.", "x 4"), (child.FindChild("Desc").GetComponent<UILabel>().text, child.FindChild("Num").GetComponent<UILabel>().text));
		cur.GetComponent<UISprite>().spriteName = "blank0";
		child.gameObject.SetActive(false);
		child.gameObject.SetActive(true);
		// With the current sprite set to blank0, re-enabling the description clears its text.
		Assert.Equal("", child.FindChild("Desc").GetComponent<UILabel>().text);
	}

	[Fact]
	public void GridAndCountLabelsShowCountsAndHideEmptySlots()
	{
		string[] items = { "potion1", "potion2", "potion3", "potion4", "minibomb", "bomb", "firebomb", "icebomb", "elecbomb", "landbomb", "Throw" };
		GameObject grid = null, slot = null, blank = null;
		Build("potion2", d => { d.P2N = 3; d.Bomb2N = 2; }, () =>
		{
			grid = Make("Grid", root, typeof(UIGrid), typeof(itemGrid), typeof(gridUpdate));
			grid.GetComponent<UIGrid>().cellWidth = 100;
			foreach (string i in items) Make("itemN", Make(i, grid), typeof(UILabel));
			foreach (var (o, name) in new[] { (slot = Make("Slot", root), "minibomb"), (blank = Make("Blank", root), "blank") })
			{
				GameObject icon = Make("Icon", o, typeof(UISprite));
				icon.GetComponent<UISprite>().spriteName = name;
				Make("Num", Make("Mid", icon), typeof(UILabel), typeof(potionNum)).GetComponent<potionNum>().S = true;
			}
		});
		// The grid lists only stocked items, in ring order. With cellWidth 100, the second entry,
		// bomb, sits at x 100.
		Assert.Equal(new[] { "potion2", "bomb" }, grid.GetComponent<UIGrid>().GetChildList().Select(t => t.name));
		Assert.Equal("x 2", grid.transform.FindChild("bomb").FindChild("itemN").GetComponent<UILabel>().text);
		Assert.Equal(100f, grid.transform.FindChild("bomb").localPosition.x);
		Assert.Equal(new Vector3(-265, 313, 0), grid.transform.localPosition);
		// A potionNum with S set hides its slot when the count for its icon is zero, as with
		// minibomb, or when the icon is "blank".
		Assert.False(slot.activeSelf);
		Assert.False(blank.activeSelf);
		dm.P2N = 0;
		EngineLoop.Step();
		// Once potion2 runs out the grid drops it on the next step, and bomb moves up to x 0.
		Assert.Equal(new[] { "bomb" }, grid.GetComponent<UIGrid>().GetChildList().Select(t => t.name));
		Assert.Equal(0f, grid.transform.FindChild("bomb").localPosition.x);
	}
}
