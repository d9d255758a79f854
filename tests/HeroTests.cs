/*
 * Drives the player controller with simulated keys and contacts: moves and rolls, stamina costs
 * and regen, the Up key's actions, item throws with cooldown, pause, pad buttons and shoulder
 * tabs, ground and platform checks, and damage from enemies, traps, arrows and spells. Hero builds
 * an inactive level with the data store, spawn point Pos1, UI, player with weapon, cooldown slider
 * and item button, runs an optional callback to add more objects, then activates the level and
 * steps once. ev is the list of events sent to the movement FSM and hud the damage HUD's shown
 * entries; most asserts read these two lists or fields of DataManager. Damage checks reseed the
 * random generator through Roll, so the expected hit equals the one the code draws next.
 */
using System;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineLoop;
using static Xunit.Assert;
using Random = UnityEngine.Random;

public class HeroTests : SceneTest
{
	GameObject root, ui, player, pos, cool;
	Ch_Joystick hero; DataManager dm; Rigidbody2D body; Collider2D pcol;
	/// <summary>
	/// The movement FSM's sent events, taken from it by Hero.
	/// </summary>
	List<string> ev;
	List<(string text, Color color)> hud;

	/// <summary>
	/// Counts OnClick messages, so the pad test can tell how many clicks ControllerInput sent.
	/// </summary>
	class Clicks : MonoBehaviour { public int n; void OnClick() { n++; } }

	void Hero(Action more = null)
	{
		root = Make("Level"); root.SetActive(false);
		// Pos 1 makes the hero start at Pos1, (3, 1, 0); ThrowN 2 lets one throw leave 1.
		dm = MakeIORoot(root); dm.Pos = 1; dm.CurrentItem = "Throw"; dm.ThrowN = 2;
		pos = Make("Pos1", root); pos.transform.position = new Vector3(3, 1, 0);
		foreach (var n in new[] { "NoManaSign", "PopUpSign" }) Make(n, root, typeof(UILabel), typeof(PopUpCustom));
		var cam = Make("Main Camera", root, typeof(ProCamera2DShake), typeof(Camera));
		hud = Make("HUD", root, typeof(PlayerDamage)).GetComponent<HUDText>().shown;
		ui = Make("UI Root", root);
		Make("PAUSEMENU", ui).SetActive(false);
		Make("Pausebutton", ui, typeof(AudioSource), typeof(Pause));
		player = Make("Player", root, typeof(Animator), typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayMakerFSM), typeof(BoxCollider2D), typeof(Ch_Joystick));
		player.tag = "Player"; body = player.GetComponent<Rigidbody2D>(); pcol = player.GetComponent<BoxCollider2D>();
		Make("Global_CTRL", player);
		hero = player.GetComponent<Ch_Joystick>(); hero.RollSp = 20; hero.DefSp = 10;
		hero.Movementfsm = player.GetComponent<PlayMakerFSM>(); ev = hero.Movementfsm.SentEvents;
		hero.Avatar = Make("Avatar", player).transform;
		hero.HitEffect = hero.Throwing = Make("Fx", player);
		var w = hero.Weapon = Make("Weapon", hero.Avatar.gameObject, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(WeaponChange));
		var wc = w.GetComponent<WeaponChange>(); wc.sprite = w.GetComponent<tk2dSprite>();
		wc.Trail = Make("Trail", w, typeof(Xft.XWeaponTrail));
		(wc.PointStart = Make("S", w, typeof(Startpoint)).transform).GetComponent<Startpoint>().Weapon = w;
		(wc.PointEnd = Make("E", w, typeof(Endtpoint)).transform).GetComponent<Endtpoint>().Weapon = w;
		cool = hero.CoolDown = Make("Cool", ui, typeof(UISlider), typeof(CoolDown));
		Make("Foreground", cool, typeof(BoxCollider2D));
		var ib = Add<ItemBtn>("ItemBtn", ui, typeof(UISprite), typeof(UIToggle), typeof(AudioSource));
		Make("itemType", ib.gameObject, typeof(UISprite)); Make("itemNum", ib.gameObject, typeof(UILabel));
		ib.Cooldown = cool; ib.withClick = ib.gameObject; ib.ControllerCam = cam.GetComponent<Camera>();
		var cd = cool.GetComponent<CoolDown>(); cd.Slid = cool.GetComponent<UISlider>(); cd.IB = ib;
		// Runs before activation, so the extra objects are also started by the same activation and
		// step.
		more?.Invoke();
		root.SetActive(true);
		Step();
	}

	/// <summary>
	/// An enemy with HP 50 at (x, 1) and the given ATK; the returned MWP part is what touches the
	/// hero.
	/// </summary>
	Enemys Foe(float x, int atk = 100)
	{
		Make("HUDRoot", root, typeof(HUDRoot));
		var h = Prefab("EnemyHUD"); h.AddComponent<HUDText>();
		Make("HUD_M2", h, typeof(HUDText)); Make("HP_M", h, typeof(UISlider));
		var b = Add<EnemyBody>("Foe", root, typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayMakerFSM));
		var e = b.gameObject; e.transform.position = new Vector3(x, 1, 0);
		b.HUD = b.C1 = b.C10 = b.C100 = h; b.Col = e; b.myFSM = e.GetComponent<PlayMakerFSM>();
		b.HitEffect = b.FrozenEffect = Make("Fx", e); b.EnemyHP = 50; b.ATK = atk;
		var en = Add<Enemys>("MWP", e); b.MWP = en.gameObject; en.Root = e; en.UpPow = 100;
		return en;
	}

	static T Add<T>(string name, GameObject parent, params Type[] more) where T : Component => Make(name, parent, more).AddComponent<T>();

	/// <summary>
	/// Holds the key for exactly one step, then lets go for one step.
	/// </summary>
	static void Tap(string key) { Input.Press(key); Step(); Input.Release(key); Step(); }

	// The hit the code rolls next: max(1, floor(damage x DR x 0.90-0.99)).
	int Roll(int damage)
	{
		// Drawing once then reseeding to 7 makes the next draw in the code under test the same r.
		Random.seed = 7; int r = Random.Range(90, 100); Random.seed = 7;
		return Math.Max(1, Mathf.FloorToInt(damage * dm.DR * (r * 0.01f)));
	}

	static Collider2D Ground() { var g = Add<BoxCollider2D>("Floor", null); g.tag = "Ground"; return g; }

	static void Touch(Component c, Collider2D other) => c.SendMessage("OnTriggerEnter2D", other);

	static string Sign(string name) => GameObject.Find(name).GetComponent<UILabel>().text;

	[Fact]
	public void KeysDriveTheHero()
	{
		// Pos1's z scale of -1 is given before start; the hero still spawns at its position.
		Hero(() => pos.transform.localScale = new Vector3(1, 1, -1));
		Equal(new Vector3(3, 1, 0), player.transform.position);
		Tap("A");
		// One tap of A moves left; a second tap rolls.
		Contains("Left Arrow", ev); DoesNotContain("LeftRoll", ev);
		Tap("A"); Contains("LeftRoll", ev);
		Tap("LeftStickButton"); Contains("RightRoll", ev);
		ev.Clear(); Tap("D"); Contains("Right Arrow", ev);
		ev.Clear(); Tap("I"); Tap("J"); Tap("K");
		// Jump, attack and guard keys each send their events, plus the release events DefOver and
		// NoKey.
		foreach (var e in new[] { "Jump", "AttackMode", "Def", "DefOver", "NoKey" }) Contains(e, ev);
	}

	[Theory]
	[InlineData("J", "AttackMode")]
	[InlineData("K", "Def")]
	[InlineData("LeftStickButton", "LeftRoll")]
	public void ShortStaminaShowsNoMana(string key, string refused)
	{
		// SP 5 is too low for an attack, a guard or a roll, so each is refused with the sign.
		Hero(); dm.CurrentSP = 5;
		Tap(key);
		Equal("Not enough SP!", Sign("NoManaSign"));
		DoesNotContain(refused, ev);
	}

	[Theory]
	[InlineData(null, 16)]
	[InlineData("D", 4)]
	[InlineData("J", 2)]
	public void StaminaRegenByState(string key, int gain)
	{
		Hero(); dm.CurrentSP = 50;
		if (key != null) Input.Press(key);
		// Over 0.32 s SP is expected to gain 16 at rest, 4 while moving and 2 while attacking.
		Run(0.32f);
		Equal(50 + gain, dm.CurrentSP);
	}

	[Fact]
	public void UpActsOnTargetsInOrder()
	{
		GameObject store = null, menu = null;
		Hero(() =>
		{
			var d = hero.DoorAction = Add<Door>("Door", root, typeof(AudioSource));
			(d.Target = Make("Exit", root).transform).position = new Vector3(9, 0, 0);
			store = Make("Store", ui); store.SetActive(false);
			var s = hero.StoreAction = Add<TurnOnOff>("Shop", root);
			s.UIRoot = ui; s.MenuName = "Store";
			(hero.SetPetAction = Add<SetPet>("Pet", root)).PetN = 3;
			menu = Make("Menu", root); menu.SetActive(false);
			(hero.OnAciton = Add<ActiveOnmenu>("Shrine", root)).TargetObject = menu;
			(hero.PopAction = Add<PopUpButton>("Sign", root)).Text = "NoMana";
		});
		// Up acts on one target per press in order: door, store, pet, shrine menu, sign; clearing
		// or using a target moves to the next.
		Tap("W");
		// The door moves the hero to its target at (9, 0, 0) and clears itself.
		Equal(new Vector3(9, 0, 0), player.transform.position); Null(hero.DoorAction); False(store.activeSelf);
		Tap("W"); True(store.activeSelf); Equal(0, dm.PetN);
		hero.StoreAction = null; Tap("W");
		Equal(3, dm.PetN); Null(hero.SetPetAction); False(menu.activeSelf);
		Tap("W"); True(menu.activeSelf); Equal("", Sign("PopUpSign"));
		// PopUpButton with text NoMana writes the SP warning to PopUpSign.
		hero.OnAciton = null; Tap("W"); Equal("Not enough SP!", Sign("PopUpSign"));
	}

	[Fact]
	public void FireCooldownAndPause()
	{
		Hero();
		// A slider above 0 means the cooldown is running and the throw is refused.
		var slider = cool.GetComponent<UISlider>(); slider.value = 0.5f; Tap("L"); DoesNotContain("Throw", ev);
		slider.value = 0f; Tap("L"); Contains("Throw", ev); Equal("Throw", hero.Currentitem);
		// ThrowingStart spends one throw, so ThrowN drops from 2 to 1.
		player.SendMessage("ThrowingStart");
		Equal(1, dm.ThrowN);
		// The cooldown is still running at 2.9 s and empty by 3.1 s.
		Run(2.9f); True(slider.value > 0f);
		Run(0.2f); Equal(0f, slider.value);
		var pause = GameObject.Find("Pausebutton").GetComponent<Pause>();
		// Pause is refused at 0 HP and works at 9 HP, showing the pause menu.
		dm.CurrentHP = 0; Tap("Escape"); False(pause.PAUSE);
		dm.CurrentHP = 9; Tap("Escape"); True(pause.PAUSE); True(ui.transform.Find("PAUSEMENU").gameObject.activeSelf);
	}

	[Fact]
	public void PadClicksAndShoulderTabs()
	{
		ControllerInput ci = null; L1R1Button tabs = null; var t = new UIToggle[8];
		Hero(() =>
		{
			ci = Add<ControllerInput>("Pad", ui, typeof(Clicks));
			// A held and pressed pad with its click target set to the counter.
			ci.btnA = ci.btnR = ci.Pressed = true; ci.OnClickComponent = ci.GetComponent<Clicks>();
			tabs = Add<L1R1Button>("Tabs", ui);
			for (int i = 0; i < 8; i++)
			{
				var o = Make("O" + (i + 1), tabs.gameObject, typeof(UIToggle), typeof(AudioSource), typeof(ButtonSound));
				(t[i] = o.GetComponent<UIToggle>()).group = 1;
				// Each tab object is put into the O1 to O8 field of the same number by reflection.
				typeof(L1R1Button).GetField("O" + (i + 1)).SetValue(tabs, o);
			}
		});
		var c = ci.GetComponent<Clicks>();
		// Action1 and J together send one click.
		Tap("Action1"); Tap("J"); Equal(1, c.n);
		// Holding DPadRight for two steps brings the total to 4.
		Input.Press("DPadRight"); Step(); Step(); Equal(4, c.n);
		t[0].value = true;
		// Q from the first tab wraps to the eighth; only one tab is on at the end.
		Tap("Q"); True(t[7].value);
		Tap("O"); Tap("E"); True(t[1].value);
		Single(t, x => x.value);
	}

	[Fact]
	public void GroundAndMovingPlatform()
	{
		DetectGround feet = null;
		Hero(() => (feet = Add<DetectGround>("Feet", player)).P0 = player);
		var onG = FsmVariables.GlobalVariables.GetFsmBool("OnG");
		body.velocity = Vector2.down; Step();
		// The hero falls one step, then rests; OnG stays false for two steps at rest and turns
		// true on the third.
		body.velocity = Vector2.zero; Step(); Step(); False(onG.Value);
		Step(); True(onG.Value);
		var lift = Add<BoxCollider2D>("Lift", null); lift.tag = "MovingGround";
		// Standing on a lift makes the hero follow it: a one-unit move takes the hero from x 3 to
		// 4, and the FSM stores the lift.
		Touch(feet, lift);
		lift.transform.position += Vector3.right;
		Equal(new Vector3(4, 1, 0), player.transform.position);
		Same(lift.gameObject, hero.Movementfsm.FsmVariables.GetFsmGameObject("MovingPlat").Value);
		// Leaving the lift unparents the hero and clears OnG.
		feet.SendMessage("OnTriggerExit2D", lift);
		Null(player.transform.parent); False(onG.Value);
	}

	[Fact]
	public void GravityFallsUntilGround()
	{
		var g = Add<CustomGravity>("Crate", null);
		g.Gravity = new Vector3(0, 10, 0);
		// The crate falls 1 unit in 0.1 s and stays at -1 once touching the ground.
		Run(0.1f); Equal(-1f, g.transform.position.y, 4);
		Touch(g, Ground());
		Run(0.1f); Equal(-1f, g.transform.position.y, 4);
	}

	[Fact]
	public void EnemyContactHurtsTheHero()
	{
		Enemys foe = null;
		Hero(() => foe = Foe(5));
		int dmg = Roll(100);
		Touch(foe, pcol);
		// The hero starts at 320 HP; the hit shows on the HUD and sends Attacked.
		Equal(320 - dmg, dm.CurrentHP);
		Equal(dmg.ToString(), hud[^1].text);
		Contains("Attacked", ev);
		// A foe at x 5 knocks the hero toward negative x at (-6, 2) and turns it to face the foe,
		// z -1.
		Equal(new Vector2(-6, 2), body.velocity);
		Equal(-1f, hero.Avatar.localScale.z);
	}

	[Theory]
	[InlineData(5, -1, true)]
	[InlineData(1, 1, true)]
	[InlineData(1, -1, false)]
	public void GuardFacingAttackerBlocks(float x, float z, bool blocked)
	{
		Enemys foe = null;
		Hero(() => foe = Foe(x));
		hero.Avatar.localScale = new Vector3(1, 1, z); hero.DefOn = true; dm.CurrentSP = 15;
		Touch(foe, pcol);
		// away is the knockback sign: negative when the foe is to the right of x 3.
		float away = x > 3 ? -1 : 1;
		Equal(blocked ? new Vector2(3 * away, 0) : new Vector2(6 * away, 2), body.velocity);
		// A guard facing the foe blocks: no HP lost, 10 SP spent, half the knockback and no lift.
		Equal(blocked, dm.CurrentHP == 320);
		Equal(blocked ? 5 : 15, dm.CurrentSP);
		if (!blocked) { Equal(1f, hero.Avatar.localScale.z); return; }
		Equal("Block", hud[^1].text);
		// After a block the guard drops and the SP warning shows.
		False(hero.DefOn); Equal("Not enough SP!", Sign("NoManaSign"));
		Equal(0.9f, HUDRoot.go.GetComponentInChildren<UISlider>().value, 4);
	}

	[Fact]
	public void FourthQuickHitTripleKnockback()
	{
		Hero();
		var t = Make("Rock").transform; t.position = new Vector3(5, 0, 0);
		// Hits from a rock at x 5; the returned x velocity is the knockback.
		float Hit() { hero.Attacked(false, 0, 1, t, 0, 300); return body.velocity.x; }
		Hit(); Hit(); Hit(); Run(1.1f);
		// A 1.1 s pause resets the series: the fourth quick hit gives -24 and the next -6 again.
		Equal(-6f, Hit()); Hit(); Hit();
		Equal(-24f, Hit(), 4); Equal(-6f, Hit());
	}

	[Fact]
	public void ContactDamageRules()
	{
		Enemys foe = null; TrapObject trap = null;
		Hero(() =>
		{
			foe = Foe(5, 1);
			trap = Add<TrapObject>("Spikes", root);
			trap.Damage0 = 30; trap.transform.position = new Vector3(5, 0, 0);
		});
		var anim = player.GetComponent<Animator>();
		// A second touch right after the first is ignored, so ATK 1 costs only 1 HP.
		Touch(foe, pcol); Touch(foe, pcol);
		Equal(319, dm.CurrentHP);
		Run(0.5f);
		// While the Roll animation plays the hero takes no contact damage.
		anim.Play(Animator.StringToHash("Roll")); Touch(foe, pcol);
		Equal(319, dm.CurrentHP);
		anim.Play(0); Touch(foe, pcol);
		Equal(318, dm.CurrentHP);
		// The trap's 30 damage gets through the guard and drops it.
		hero.DefOn = true; Touch(trap, pcol);
		Equal(288, dm.CurrentHP); False(hero.DefOn);
		// At 0 HP contact does nothing, so HP stays 0.
		Run(0.5f); dm.CurrentHP = 0; Touch(foe, pcol);
		Equal(0, dm.CurrentHP);
	}

	[Fact]
	public void ArrowsFromPoolEndOnTimeGroundOrHero()
	{
		var arrow = Prefab("Arrow"); arrow.AddComponent<Rigidbody2D>(); arrow.AddComponent<ShootObject>().LifeTme = 0.5f;
		arrow.GetComponent<ShootObject>().ShotPow = 500;
		ShootSomething s = null;
		Hero(() =>
		{
			s = Add<ShootSomething>("Archer", root, typeof(AudioSource));
			// Pool size 1, so every shot reuses the same arrow.
			s.ShootObject = arrow; s.PoolSize = 1; s.Damage = 20;
			(s.DispensePoint = Make("Muzzle", s.gameObject).transform).position = new Vector3(8, 2, 0);
		});
		GameObject Shoot() { s.SendMessage("Dispense"); return s.ObjectPool.ObjectList[0]; }
		var a = Shoot();
		True(a.activeSelf); Equal(new Vector3(8, 2, 0), a.transform.position);
		// LifeTime 0.5 ends the arrow; touching the ground or the hero also ends it at once.
		Run(0.5f); False(a.activeSelf);
		Touch(Shoot().transform, Ground()); False(a.activeSelf);
		int dmg = Roll(20); Touch(Shoot().transform, pcol);
		False(a.activeSelf); Equal(320 - dmg, dm.CurrentHP);
		// The third launch of the same arrow gets one push from rest, none left from its earlier flights.
		Equal(new Vector2(10, 0), a.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void SpellsFromPoolsAtEachPoint()
	{
		var ball = Prefab("Fireball"); ball.AddComponent<Rigidbody2D>(); ball.AddComponent<BoxCollider2D>();
		var fm = ball.AddComponent<FireMagicEnemy>(); fm.LifeTime = fm.ColTime = 1;
		ShootMagic m = null; FireKingMagic k = null; var fx = new GameObject[3]; var pt = new Transform[3];
		Hero(() =>
		{
			m = Add<ShootMagic>("Mage", root, typeof(AudioSource));
			// The mage fires from Pos1; the king has three effects and points, set by reflection.
			m.ShootObject = ball; m.PoolSize = 1; m.Damage = 30; m.DispensePoint = pos.transform;
			k = Add<FireKingMagic>("King", root);
			k.ShootObject = ball; k.PoolSize = 3; k.Damage = 40; k.EffectTime = k.ShootDelay = 0.1f;
			for (int i = 0; i < 3; i++)
			{
				typeof(FireKingMagic).GetField("effect" + (i + 1)).SetValue(k, fx[i] = Make("Fx", k.gameObject));
				typeof(FireKingMagic).GetField("DispensePoint" + (i + 1)).SetValue(k, pt[i] = Make("P", k.gameObject).transform);
				pt[i].position = new Vector3(i, 5, 0);
			}
		});
		m.SendMessage("Dispense");
		var b = m.ObjectPool.ObjectList[0];
		Equal(new Vector3(3, 1, 0), b.transform.position);
		int dmg = Roll(30); Touch(b.transform, pcol);
		Equal(320 - dmg, dm.CurrentHP);
		// The ground does not end the fireball; it is alive at 0.26 s and gone by 0.32 s.
		Touch(b.transform, Ground());
		Run(0.26f); True(b.activeSelf);
		Run(0.06f); False(b.activeSelf);
		k.SendMessage("Dispense"); Step();
		// After one step the effects are showing but no fireball is out yet.
		True(fx[2].activeSelf); False(k.ObjectPool.ObjectList[0].activeSelf);
		Run(0.4f);
		for (int i = 0; i < 3; i++)
		{
			False(fx[i].activeSelf);
			// By 0.4 s every effect is off and each fireball sits at its point; all are gone after
			// another second.
			Equal(pt[i].position, k.ObjectPool.ObjectList[i].transform.position);
		}
		Run(1f); False(k.ObjectPool.ObjectList[2].activeSelf);
	}

	[Fact]
	public void BarLabelShowsHpWithTrail()
	{
		var lv = Make("Level"); lv.SetActive(false);
		dm = MakeIORoot(lv);
		var bar = Add<UISlider>("HP", lv);
		var lab = Add<BarLabel>("Label", bar.gameObject, typeof(UILabel)); lab.HPBar = true;
		var trail = Add<UISlider>("HpBar2", lab.gameObject);
		lv.SetActive(true); Step();
		// 160 of 320 HP gives the label 160/320 and bar 0.5; the trail bar eases down to 0.98
		// after 0.1 s.
		dm.CurrentHP = 160; Run(0.1f);
		Equal("160/320", lab.GetComponent<UILabel>().text);
		Equal(0.5f, bar.value); Equal(0.98f, trail.value, 4);
	}
}
