/*
 * Drives boss fights end to end through the stubbed engine. Each test calls Scene to build the
 * named objects the boss code looks up under an inactive root, then Boss to add the boss, then any
 * phase or death parts, and only then Go, so the boss's fields are set before the first frame runs
 * the Starts. Hit delivers a hit as a direct OnTriggerEnter2D message, EngineLoop.Step and Run
 * advance time, and the asserts read HP, FSM events, pools, camera targets and DM.
 */
using System;
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using EZObjectPools;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class BossTests : SceneTest
{
	GameObject S;
	DataManager DM;

	// What a boss fight looks up: the boss bar, cinematics, camera shake, signs and the hero.
	void Scene()
	{
		S = Make("Scene");
		// Off until Go, so nothing under S starts before the test has wired it.
		S.SetActive(false);
		// Read inside out: UI Root under S, then BossUI, then BossHP, whose slider is read as the
		// HP fraction, then Sprite and the Label expected to show the boss name.
		Make("Label", Make("Sprite", Make("BossHP", Make("BossUI", Make("UI Root", S)), typeof(UISlider))), typeof(UILabel));
		Make("CINE", S, typeof(ProCamera2DCinematics));
		Make("Main Camera", S, typeof(ProCamera2DShake));
		Make("NoManaSign", S, typeof(UILabel), typeof(PopUpCustom));
		Make("PopUpSign", S, typeof(UILabel), typeof(PopUpCustom));
		Make("HUD", S, typeof(PlayerDamage));
		Make("Pos0", S);
		// Starts disabled so a test can check that a boss death switches it on.
		Make("Block", S, typeof(PlayMakerFSM)).GetComponent<PlayMakerFSM>().enabled = false;
		DM = MakeIORoot(S);
		GameObject p = Make("Player", S, typeof(Animator), typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayMakerFSM), typeof(Ch_Joystick));
		Ch_Joystick c = p.GetComponent<Ch_Joystick>();
		c.Movementfsm = p.GetComponent<PlayMakerFSM>();
		c.Avatar = p.transform;
		c.Weapon = Make("Weapon", p, typeof(WeaponChange));
		WeaponChange w = c.Weapon.GetComponent<WeaponChange>();
		w.enabled = false;
		w.Trail = Make("Trail", p, typeof(Xft.XWeaponTrail));
	}

	// BossBody and ICEBOSSBODY share these fields.
	dynamic Boss(Type t, int hp, int el = 0)
	{
		// The result is dynamic, so each assignment below binds to type t at run time; a field
		// that t lacks throws RuntimeBinderException instead of failing to compile.
		GameObject b = Make("Boss", S, typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayMakerFSM), typeof(PopUpButton), t);
		GameObject hud = EngineLoop.Prefab("BossHUD"), item = EngineLoop.Prefab("Item");
		hud.AddComponent<HUDText>();
		Make("HUD_M2", hud, typeof(HUDText));
		foreach (Type c in new[] { typeof(tk2dSprite), typeof(Rigidbody2D), typeof(AudioSource), typeof(CircleCollider2D), typeof(CheckItem), typeof(GetEquipment) }) item.AddComponent(c);
		item.GetComponent<GetEquipment>().sprite = item.GetComponent<tk2dSprite>();
		item.GetComponent<GetEquipment>().Effect = Make("Fx", item);
		b.GetComponent<PopUpButton>().Text = "NoMana";
		dynamic d = b.GetComponent(t);
		d.HUD = hud;
		d.ITEM = item;
		d.C1 = d.C10 = d.C100 = EngineLoop.Prefab("Coin");
		d.MWP = Make("MWP", b, typeof(Enemys));
		d.Col = Make("Col", b);
		d.HitEffect = Make("Hit", b);
		d.FrozenEffect = Make("Frozen", b);
		d.myFSM = b.GetComponent<PlayMakerFSM>();
		d.EnemyHP = hp;
		d.ElementType = el;
		d.ATK = 30;
		d.BossName = "Golem";
		d.CineTarget = new CinematicTarget();
		d.CineTarget2 = new CinematicTarget();
		return d;
	}

	// Switches the scene on; the first frame runs the Starts, then no hit is critical.
	void Go()
	{
		S.SetActive(true);
		EngineLoop.Step();
		DM.rCrit = 0;
	}

	// A weapon (rATK 10 of the starting gear, boss DEF 0, element 1.0) deals floor(10 x 0.90..0.99) = 9.
	static void Hit(GameObject boss, string tag = "Weapon", float x = 5)
	{
		// A root object with a collider serves as the attacker; x puts it left or right of the
		// boss, which sits at the origin.
		GameObject w = Make(tag, null, typeof(BoxCollider2D));
		w.tag = tag;
		w.transform.position = new Vector3(x, 0, 0);
		boss.SendMessage("OnTriggerEnter2D", w.GetComponent<Collider2D>());
	}

	static int Active(object pool) { return ((EZObjectPool)pool).ObjectList.Count(o => o.activeSelf); }

	/// <summary>
	/// Lets the loop set numbered fields like Ice1 to Ice4 by name; GetField sees public fields
	/// only and returns null otherwise, so a wrong name throws NullReferenceException.
	/// </summary>
	static void Set(object o, string field, object v) { o.GetType().GetField(field).SetValue(o, v); }

	[Fact]
	public void FightBossToTheEnd()
	{
		Scene();
		BossBody b = Boss(typeof(BossBody), 18);
		GameObject g = b.gameObject;
		b.Money = 250;
		b.Droprate = 100;
		b.dropname1 = "Sword2";
		b.dropname3 = "Axe3";
		BossDie die = g.AddComponent<BossDie>();
		die.NextMap = 3;
		die.Mixer = new AudioMixer();
		die.VicSound = new AudioClip();
		Go();
		ProCamera2DCinematics cine = GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>();
		Assert.Equal("Golem", GameObject.Find("Label").GetComponent<UILabel>().text);
		Assert.True(cine.IsActive);
		Assert.Same(b.CineTarget, cine.CinematicTargets.Single());

		Hit(g);
		// 18 - 9 = 9 left, which the slider shows as 9 / 18 = 0.5.
		Assert.Equal(9, b.CurrentHP);
		Assert.Equal("9", GameObject.Find("HUD_M2").GetComponent<HUDText>().shown.Single().text);
		Assert.Equal(0.5f, GameObject.Find("BossHP").GetComponent<UISlider>().value);
		EngineLoop.Run(0.3f);
		Hit(g);
		Assert.Equal(0, b.CurrentHP);
		Assert.Same(b.CineTarget2, cine.CinematicTargets.Single());
		Assert.Equal("Dead", b.myFSM.SentEvents.Single());
		Assert.Equal("Not enough SP!", GameObject.Find("PopUpSign").GetComponent<UILabel>().text);
		Assert.Equal(new[] { "Sword2", "Axe3" }, UnityEngine.Object.FindObjectsOfType<GetEquipment>().Select(e => e.sprite.CurrentSprite.name));

		EngineLoop.Run(1);
		int c1 = Active(b.Coin1), c10 = Active(b.Coin10);
		// The coins must total floor(250 × (1 + k/10)) for some k from 1 to 4; with fewer than ten
		// ones and ten tens, 275 can only be 2 hundreds, 7 tens and 5 ones.
		Assert.Contains(100 * Active(b.Coin100) + 10 * c10 + c1, Enumerable.Range(1, 4).Select(k => Mathf.FloorToInt(250 * (1 + k * 0.1f))));
		Assert.True(c1 < 10 && c10 < 10);
		Assert.Equal(3, DM.MapOpen);
		Assert.True(GameObject.Find("Block").GetComponent<PlayMakerFSM>().enabled);
		Assert.Same(die.VicSound, g.GetComponent<AudioSource>().lastClip);
		float v;
		// Victory mutes BgmVol to -80; after the test sets it back to 0 and 0.1 s passes, it is
		// expected to stay 0, so the mute is not applied again.
		Assert.True(die.Mixer.GetFloat("BgmVol", out v) && v == -80f);
		die.Mixer.SetFloat("BgmVol", 0);
		EngineLoop.Run(0.1f);
		Assert.True(die.Mixer.GetFloat("BgmVol", out v) && v == 0f);
	}

	/// <summary>
	/// Each hit's base is 9; the expected losses 18, 9, 4 and 2 are 9 times 2, 1, 0.5 and 0.25
	/// floored, so 9 × 0.5 = 4.5 gives 4.
	/// </summary>
	[Theory]
	[InlineData(false, 1, 3, 18)]
	[InlineData(false, 2, 2, 4)]
	[InlineData(false, 3, 1, 2)]
	[InlineData(false, 4, 3, 9)]
	[InlineData(false, 0, 4, 9)]
	[InlineData(true, 4, 1, 18)]
	[InlineData(true, 1, 1, 4)]
	[InlineData(true, 2, 3, 2)]
	[InlineData(true, 3, 4, 9)]
	public void HitsApplyTheElementTableFloored(bool ice, int bossEl, int atkEl, int lost)
	{
		Scene();
		dynamic b = Boss(ice ? typeof(ICEBOSSBODY) : typeof(BossBody), 100, bossEl);
		Go();
		DM.CurrentElement = atkEl;
		Hit(b.gameObject);
		Assert.Equal(100 - lost, (int)b.CurrentHP);
	}

	[Fact]
	public void ThrowingPushesBossAwayFromAttackerAndTurnsIt()
	{
		Scene();
		GameObject g = Boss(typeof(BossBody), 1000).gameObject;
		Go();
		Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
		// The thrower is at x = 5, right of the boss, so the push points to negative x and a z
		// scale of -1 turns the boss.
		Hit(g, "Throwing", 5);
		// 300 x 1.25..2.0 for one fixed step of 0.02 s.
		Assert.InRange(rb.velocity.x, -12f, -7.5f);
		Assert.Equal(-1f, g.transform.localScale.z);
		EngineLoop.Run(0.3f);
		Hit(g, "Throwing", -5);
		Assert.InRange(rb.velocity.x, 7.5f, 12f);
		Assert.Equal(1f, g.transform.localScale.z);
	}

	[Fact]
	public void PhasesFireOnceAndRearmWhenReenabled()
	{
		Scene();
		BossBody b = Boss(typeof(BossBody), 50);
		GameObject g = b.gameObject;
		Gen_Pool gen = Make("Gen", S, typeof(Gen_Pool)).GetComponent<Gen_Pool>();
		gen.Mon = EngineLoop.Prefab("Mon");
		gen.PosT = gen.transform;
		BossPhase ph = g.AddComponent<BossPhase>();
		ph.Gen = gen;
		ph.PM = b.myFSM;
		ph.BB = b;
		ph.Phase2 = 0.5f;
		// One hit of 9 leaves 41 of 50 = 0.82: below the 0.9 thresholds but above Phase2's 0.5, so
		// P2 must not fire.
		ph.Phase1 = ph.PhaseGenMon = ph.PhaseDmg = ph.PhaseDef = 0.9f;
		ph.EventName1 = "P1"; ph.EventName2 = "P2"; ph.EventNameGen = "Gen"; ph.EventNameDmgU = "Dmg"; ph.EventNameDefU = "Def";
		ph.GenN = 3; ph.DmgUp = 5; ph.DefUp = 7;
		Go();
		Enemys w = b.MWP.GetComponent<Enemys>();
		Hit(g);
		EngineLoop.Run(0.2f);
		Assert.Equal(new[] { "P1", "Gen", "Dmg", "Def" }, ph.PM.SentEvents);
		// ATK 30 plus DmgUp 5; DEF starts at 0, so DefUp 7 gives 7.
		Assert.Equal(35, w.Damage0);
		Assert.Equal(7, b.DEF);
		Assert.Equal(3, Active(gen.objectPool));
		// Toggling enabled rearms the phases, so the next Run fires all four again: 8 events,
		// damage 40, DEF 14 and 3 more monsters.
		ph.enabled = false;
		ph.enabled = true;
		EngineLoop.Run(0.2f);
		Assert.Equal(8, ph.PM.SentEvents.Count);
		Assert.Equal(40, w.Damage0);
		Assert.Equal(14, b.DEF);
		Assert.Equal(6, Active(gen.objectPool));
	}

	[Fact]
	public void BossDieNeverLowersMapOpen()
	{
		Scene();
		GameObject g = Boss(typeof(BossBody), 9).gameObject;
		BossDie die = g.AddComponent<BossDie>();
		die.NextMap = 3;
		die.Mixer = new AudioMixer();
		// A MapOpen above NextMap must survive the death: 5 stays 5, yet the Block FSM is still
		// switched on.
		DM.MapOpen = 5;
		Go();
		Hit(g);
		EngineLoop.Step();
		Assert.Equal(5, DM.MapOpen);
		Assert.True(GameObject.Find("Block").GetComponent<PlayMakerFSM>().enabled);
	}

	[Fact]
	public void IceBossBreaksOneShieldPerPhaseInSlowMotion()
	{
		Scene();
		ICEBOSSBODY b = Boss(typeof(ICEBOSSBODY), 27);
		GameObject g = b.gameObject;
		b.CineTarget3 = new CinematicTarget();
		b.Mixer = new AudioMixer();
		b.NextMap = 3;
		DM.MapOpen = 5;
		IceBreak ib = g.AddComponent<IceBreak>();
		ICEBOSSPHASE ph = g.AddComponent<ICEBOSSPHASE>();
		ib.BB = ph.BB = b;
		ib.PM = ph.PM = b.myFSM;
		float[] at = { 0.9f, 0.5f, 0.2f, 0.1f };
		for (int i = 1; i < 5; i++)
		{
			Set(ib, "Ice" + i, Make("Ice" + i, g, typeof(tk2dSprite)));
			Set(ib, "IceEffect" + i, Make("Shard" + i, g));
			Set(ib, "Phase" + i, at[i - 1]);
			if (i < 4) { Set(ph, "Phase" + i, at[i - 1]); Set(ph, "EventName" + i, "P" + i); }
		}
		Go();
		// 27 - 9 = 18 is 0.67 of full HP, below only the 0.9 threshold, so only the first shield
		// breaks.
		Hit(g);
		EngineLoop.Step();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0f, ib.Ice1.GetComponent<tk2dSprite>().color.a);
		Assert.True(ib.IceEffect1.activeSelf);
		Assert.Same(b.CineTarget3, GameObject.Find("CINE").GetComponent<ProCamera2DCinematics>().CinematicTargets.Single());
		EngineLoop.Run(3.9f);
		Assert.True(ib.Ice1.activeSelf);
		EngineLoop.Run(0.2f);
		Assert.False(ib.Ice1.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		// The second hit leaves 9, a third of full HP, and breaks Ice2; the third hit kills, and
		// although 0 is below 0.2 and 0.1, Ice3 and Ice4 are expected to stay whole.
		Hit(g);
		EngineLoop.Run(4.1f);
		Assert.False(ib.Ice2.activeSelf);
		Hit(g);
		EngineLoop.Run(0.1f);
		Assert.Equal(new[] { "OTL", "P1", "OTL", "P2", "Dead" }, ph.PM.SentEvents);
		Assert.True(ib.Ice3.activeSelf && ib.Ice4.activeSelf && !ib.IceEffect3.activeSelf);
		Assert.Equal(1f, ib.Ice3.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(5, DM.MapOpen);
		Assert.True(GameObject.Find("Block").GetComponent<PlayMakerFSM>().enabled);
	}
}
