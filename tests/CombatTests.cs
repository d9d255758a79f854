/*
 * Exercises the combat side of the game in a scene built from plain objects: weapon, thrown and
 * magic hits on enemies, coin and item drops, pickups, spawners and timed hazards. Scene wires an
 * inactive root holding the data store, UI labels, the item button and a player with weapon and
 * throw point; tests add enemies, bombs, urns, daggers or coins and then call Go, which activates
 * the root and runs one engine step. Most pieces are built inactive by Off and switched on by On,
 * so their start-up code runs only after the test has filled in their fields. Random.seed is set
 * right before each hit to fix the damage roll, and EngineLoop.Run advances simulated time to
 * reach each timer the asserts check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
	/// <summary>
	/// Filled by Scene and read by the helpers and tests; tp is the player's throw point, which
	/// bombs and daggers are given as their launch point.
	/// </summary>
	GameObject root, pl;
	Transform tp;
	DataManager dm;

	/// <summary>
	/// Builds a template object through EngineLoop.Prefab and adds each listed component, for HUDs,
	/// coins and drops that are cloned during play.
	/// </summary>
	static GameObject P(string n, params System.Type[] c) { var g = EngineLoop.Prefab(n); foreach (var t in c) g.AddComponent(t); return g; }
	/// <summary>
	/// The object is deactivated before T is added, so T's Awake and OnEnable wait until On and see
	/// the fields the test sets in between.
	/// </summary>
	static T Off<T>(string n, GameObject p, params System.Type[] c) where T : Component { var g = Make(n, p, c); g.SetActive(false); return g.AddComponent<T>(); }
	static void On(Component c) { c.gameObject.SetActive(true); }
	/// <summary>
	/// Counts only the pool members that are active at the moment, which is how the tests measure
	/// released coins and spawned monsters.
	/// </summary>
	static int Live(EZObjectPools.EZObjectPool p) { return p.ObjectList.Count(o => o.activeSelf); }
	/// <summary>
	/// Delivers a trigger contact without physics by sending OnTriggerEnter2D with the other
	/// object's Collider2D.
	/// </summary>
	static void Touch(Component c, GameObject o) { c.SendMessage("OnTriggerEnter2D", o.GetComponent<Collider2D>()); }
	static string Text(string n) { return GameObject.Find(n).GetComponent<UILabel>().text; }
	/// <summary>
	/// Reads the HUD text list of a HUD clone found by name; the default is the first clone of the
	/// enemy HUD template.
	/// </summary>
	static HUDText Shown(string n = "EHUD(Clone)") { return GameObject.Find(n).GetComponent<HUDText>(); }
	/// <summary>
	/// The enemy HUD template: HUD_M2 carries the damage numbers and HP_M is the HP bar that the
	/// first test reads.
	/// </summary>
	static GameObject Hud() { var h = P("EHUD", typeof(HUDText)); Make("HUD_M2", h, typeof(HUDText)); Make("HP_M", h, typeof(UISlider)); return h; }
	static GameObject Item()
	{
		// A drop template; its GetEquipment sprite points at its own tk2dSprite so tests can read
		// which item a drop shows.
		var i = P("ITEM", typeof(Rigidbody2D), typeof(AudioSource), typeof(CircleCollider2D), typeof(tk2dSprite), typeof(CheckItem));
		var g = i.AddComponent<GetEquipment>(); g.sprite = i.GetComponent<tk2dSprite>(); g.Effect = Make("Effect", i);
		return i;
	}

	void Scene()
	{
		// The root stays inactive while every reference is wired, so no component starts with a
		// missing field.
		root = Make("Scene"); root.SetActive(false);
		// potion1 is the item the button holds; the pickup test then expects itemNum to read 1
		// after a potion1 drop is collected.
		dm = MakeIORoot(root); dm.CurrentItem = "potion1";
		var ui = Make("UI Root", root);
		Make("HUDRoot", ui, typeof(HUDRoot)); Make("PAUSEMENU", ui);
		Make("Pausebutton", ui, typeof(AudioSource), typeof(Pause));
		Make("CurrentCoin", ui, typeof(UILabel), typeof(CurrentCoin));
		Make("GetItemSign", ui, typeof(UILabel), typeof(GetItemSign));
		Make("NoManaSign", ui, typeof(UILabel), typeof(PopUpCustom)); Make("PopUpSign", ui, typeof(UILabel), typeof(PopUpCustom));
		var b = Make("ItemBtn", ui, typeof(UISprite)); Make("itemType", b, typeof(UISprite)); Make("itemNum", b, typeof(UILabel));
		var ib = b.AddComponent<ItemBtn>(); ib.Cooldown = Make("Cool", ui, typeof(UISlider));
		ib.ControllerCam = Make("Cam", ui, typeof(Camera)).GetComponent<Camera>(); ib.withClick = Make("With", ui, typeof(UIToggle), typeof(UISprite));
		// The Player tag and this object are what the pickup and hazard tests touch with.
		pl = Make("Player", root, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator), typeof(BoxCollider2D)); pl.tag = "Player";
		var j = pl.AddComponent<Ch_Joystick>(); j.Movementfsm = pl.AddComponent<PlayMakerFSM>();
		// The throw point sits at (1, 2, 0) under the player; the bomb and urn tests expect their
		// launches one unit higher, at (1, 3, 0).
		j.Avatar = Make("Global_CTRL", pl).transform; tp = j.ThrowPos = Make("ThrowPos", pl).transform; tp.localPosition = new Vector3(1, 2, 0);
		var w = j.Weapon = Make("Weapon", pl, typeof(BoxCollider2D), typeof(tk2dSprite)); w.tag = "Weapon";
		var wc = w.AddComponent<WeaponChange>(); wc.sprite = w.GetComponent<tk2dSprite>(); wc.Trail = Make("Trail", w, typeof(Xft.XWeaponTrail));
		wc.PointStart = Make("PS", w, typeof(Startpoint)).transform; wc.PointEnd = Make("PE", w, typeof(Endtpoint)).transform;
		// Both trail points hold a reference back to the weapon object.
		wc.PointStart.GetComponent<Startpoint>().Weapon = wc.PointEnd.GetComponent<Endtpoint>().Weapon = w;
		Make("Main Camera", root, typeof(Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake)); Make("HUD", root, typeof(PlayerDamage)); Make("Pos0", root);
	}

	/// <summary>
	/// The single step gives the newly active components their first frame before the test acts on
	/// them.
	/// </summary>
	void Go() { root.SetActive(true); EngineLoop.Step(); }

	/// <summary>
	/// The z scale of Global_CTRL is the facing sign: the bomb test expects z 1 to throw toward
	/// negative x and z -1 toward positive x.
	/// </summary>
	void Face(int z) { pl.transform.Find("Global_CTRL").localScale = new Vector3(1, 1, z); }

	/// <summary>
	/// Builds an inactive enemy of element el, fills every reference its body needs, then switches
	/// it on.
	/// </summary>
	EnemyBody Enemy(int el)
	{
		var b = Off<EnemyBody>("Enemy", root, typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayMakerFSM));
		var e = b.gameObject; b.myFSM = e.GetComponent<PlayMakerFSM>(); Make("HUDPosition", e);
		b.Col = Make("Col", e, typeof(BoxCollider2D)); b.Col.tag = "Enemy";
		b.MWP = Make("MWP", e, typeof(Enemys)); b.FrozenEffect = Make("Frozen", e); b.HitEffect = Make("Hit", e);
		b.HUD = Hud(); b.C1 = P("C1"); b.C10 = P("C10"); b.C100 = P("C100"); b.ITEM = Item();
		// HP 200 lets one 100-point hit leave the bar at 0.5 and a 200-point crit kill; Droprate
		// 100 with dropname1 Axe2 is why the kill leaves an Axe2 drop.
		b.ElementType = el; b.EnemyHP = 200; b.DEF = 400; b.Money = 100; b.Droprate = 100; b.dropname1 = "Axe2";
		On(b); return b;
	}

	/// <summary>
	/// Boom is the blast area, a child tagged minibomb; tests hit enemies with Boom and check it
	/// turns on and off.
	/// </summary>
	ThrowBomb Bomb()
	{
		var t = Off<ThrowBomb>("Bomb", root, typeof(Rigidbody2D));
		t.img = Make("img", t.gameObject); t.fire = Make("fire", t.gameObject);
		t.Boom = Make("Boom", t.gameObject, typeof(CircleCollider2D)); t.Boom.tag = "minibomb"; t.Throw = tp; t.Dam = 100;
		return t;
	}

	/// <summary>
	/// A projectile whose tag equals its name, which is the tag the tests give each kind of shot.
	/// </summary>
	T Shot<T>(string tag) where T : Component { var t = Off<T>(tag, root, typeof(Rigidbody2D), typeof(CircleCollider2D)); t.tag = tag; return t; }

	/// <summary>
	/// LifeTime and ColTime of 9 keep the urn alive and hitting through the 0.2 s runs of the
	/// element test.
	/// </summary>
	MagicUrn Urn(int type) { var u = Shot<MagicUrn>("Magic"); u.Type = type; u.Dam = 100; u.LifeTime = u.ColTime = 9; return u; }

	ThrowDagger Dagger() { var d = Shot<ThrowDagger>("Throwing"); d.Throw = tp; return d; }

	[Fact]
	public void WeaponHitsFollowBarAndHudThenKillPaysCoinsAndDrop()
	{
		Scene(); var b = Enemy(0); Go();
		// Fixed stats for the first hits: ATK 200, no penetration, no crit chance and element 0.
		dm.rATK = 200; dm.PEN = 0; dm.rCrit = 0; dm.CurrentElement = 0;
		var w = pl.transform.Find("Weapon").gameObject; var bar = GameObject.Find("HP_M").GetComponent<UISlider>();
		// Seed 1 rolls crit 24 then 91: floor(200 * 4400/8000 * 0.91) = 100; the second touch falls in the window.
		UnityEngine.Random.seed = 1; Touch(b, w); Touch(b, w);
		// A single HUD entry and a single Attacked event show that the second touch did no damage.
		Assert.Equal("100", Shown("HUD_M2").shown.Single().text);
		Assert.Equal(0.5f, bar.value);
		Assert.Equal(new[] { "Attacked" }, b.myFSM.SentEvents);
		// After 0.2 s the ignore window is over; with rCrit 100 and the same seed the hit comes
		// out at 200, twice the earlier value, and kills the 100 HP left.
		EngineLoop.Run(0.2f); dm.rCrit = 100; UnityEngine.Random.seed = 1; Touch(b, w);
		Assert.Equal("200", Shown().shown.Single().text);
		// On death the HUD bar is expected to be hidden, alpha 0.
		Assert.Equal("Dead", b.myFSM.SentEvents.Last()); Assert.Equal(0f, bar.alpha);
		// OnEnable's seed-1 coin roll is 1: floor(100 * 1.33) = 133.
		System.Func<int[]> coins = () => new[] { Live(b.Coin100), Live(b.Coin10), Live(b.Coin1) };
		// 133 splits into one 100 coin, three 10 coins and three 1 coins; the hundred is out at
		// once, a ten after 0.06 s, and all seven after another second.
		Assert.Equal(new[] { 1, 0, 0 }, coins());
		EngineLoop.Run(0.06f); Assert.Equal(new[] { 1, 1, 0 }, coins());
		EngineLoop.Run(1); Assert.Equal(new[] { 1, 3, 3 }, coins());
		// Exactly one drop exists after the kill, showing the enemy's dropname1.
		Assert.Equal("Axe2", Object.FindObjectsOfType<GetEquipment>().Single().sprite.CurrentSprite.name);
	}

	[Fact]
	public void ThrowBombMagicAndPetApplyElementAndDexBonus()
	{
		// Element 4 is the earth enemy of the comment below; HP 9999 keeps it alive through all
		// five hits.
		Scene(); var b = Enemy(4); b.EnemyHP = 9999;
		// Order matters: the assert below lists damage in this order, dagger, bomb, urn 3, urn 2,
		// pet.
		var srcs = new Component[] { Dagger(), Bomb(), Urn(3), Urn(2), Shot<PetFire>("Magic") };
		((PetFire)srcs[4]).Dam = 100; ((PetFire)srcs[4]).LifeTime = ((PetFire)srcs[4]).ColTime = 9;
		Go(); dm.rDEX = 20;
		// Each source is switched on, reseeded to i + 5 and touched once; the bomb hits through
		// its Boom child, and the 0.2 s run clears the ignore window before the next hit.
		for (int i = 0; i < 5; i++)
		{
			On(srcs[i]); UnityEngine.Random.seed = i + 5;
			Touch(b, i == 1 ? ((ThrowBomb)srcs[i]).Boom : srcs[i].gameObject); EngineLoop.Run(0.2f);
		}
		// DEX 20 gives 1 + 20 * 1.1 * 0.01 = 1.22 on an earth enemy. Throw (seed 5) rolls 93: 113. Rolls 0.90-1.09
		// (seeds 6-9: 107, 97, 108, 98) on Dam 100: fire bomb 130 x2, ice urn 118 x1, water urn 131 x0.3,
		// pet 119 x1 (0.02 would give 141).
		Assert.Equal(new[] { "113", "260", "118", "39", "119" }, Shown().shown.Select(s => s.text));
		// Only the third source freezes, so exactly one Frozen event is sent and the frozen effect
		// is left on.
		Assert.Equal(1, b.myFSM.SentEvents.Count(e => e == "Frozen")); Assert.True(b.FrozenEffect.activeSelf);
	}

	[Fact]
	public void ThrowingIsFlatOnDispenserAndTreasureWhichBreaks()
	{
		Scene();
		// A dispenser with HP 500 and a HUD; its HUD clone is the only one, so Shown() reads its
		// numbers.
		var d = Off<Dispenser>("Disp", root, typeof(AudioSource), typeof(PlayMakerFSM)); var dg = d.gameObject;
		d.ShootObject = P("Shot", typeof(Rigidbody2D), typeof(ShootObject)); d.HUD = Hud(); Make("HUDPosition", dg);
		d.Col = Make("Col", dg); d.myFSM = dg.GetComponent<PlayMakerFSM>(); d.HitEffect = Make("Hit", dg);
		d.C1 = d.C10 = d.C100 = P("C"); d.EnemyHP = 500; On(d);
		var t = Off<Treasure>("Chest", root, typeof(AudioSource), typeof(tk2dSprite));
		// HP 94 is one more than the flat roll of 93, so the first dagger leaves the chest at 1 HP
		// and unbroken.
		t.Col = Make("TCol", t.gameObject); t.Effect = Make("Fx", t.gameObject); t.C1 = t.C10 = t.C100 = P("C"); t.EnemyHP = 94; On(t);
		var dag = Dagger(); Go(); dm.rDEX = 20;
		// Seed 5 rolls 93; with the DEX bonus it would be 113.
		UnityEngine.Random.seed = 5; Touch(d, dag.gameObject); UnityEngine.Random.seed = 5; Touch(t, dag.gameObject);
		// One entry, 93: the dispenser takes the flat roll and the chest shows no HUD number.
		Assert.Equal("93", Shown().shown.Single().text);
		Assert.False(t.Effect.activeSelf);
		// After the window, a second dagger breaks the chest: its effect turns on and its collider
		// loses its tag, then the chest is gone 1.3 s later.
		EngineLoop.Run(0.2f); Touch(t, dag.gameObject);
		Assert.True(t.Effect.activeSelf); Assert.Equal("Untagged", t.Col.tag);
		EngineLoop.Run(1.3f); Assert.False(t.gameObject.activeSelf);
	}

	[Fact]
	public void BombFliesTheWayTheHeroFacesThenExplodes()
	{
		// The foe is only an Enemy-tagged collider, for the early-blast check at the end.
		Scene(); var b = Bomb(); var foe = Make("Foe", root, typeof(BoxCollider2D)); foe.tag = "Enemy"; Go();
		Face(1); On(b);
		var rb = b.GetComponent<Rigidbody2D>(); var col = b.Boom.GetComponent<CircleCollider2D>();
		// Facing z 1 launches from (1, 3, 0) with velocity (-18, 6).
		Assert.Equal(new Vector3(1, 3, 0), b.transform.position); Assert.Equal(new Vector2(-18, 6), rb.velocity);
		// Timeline expected: no blast at 1.4 s, blast on with collider by 1.6 s and the bomb image
		// hidden, collider off by 1.8 s, bomb gone by 3.4 s.
		EngineLoop.Run(1.4f); Assert.False(b.Boom.activeSelf);
		EngineLoop.Run(0.2f); Assert.True(b.Boom.activeSelf && col.enabled); Assert.False(b.img.activeSelf);
		EngineLoop.Run(0.2f); Assert.False(col.enabled);
		EngineLoop.Run(1.6f); Assert.False(b.gameObject.activeSelf);
		// Re-enabling after facing -1 flips both the x velocity and the bomb's z scale.
		Face(-1); On(b);
		Assert.Equal(18f, rb.velocity.x); Assert.Equal(-1f, b.transform.localScale.z);
		// Touching an enemy sets off the blast on the next step, before the fuse runs out.
		Touch(b, foe); EngineLoop.Step(); Assert.True(b.Boom.activeSelf);
	}

	[Fact]
	public void DaggerUrnAndEffectStartAtTheThrowPointAndTimeOut()
	{
		// SelfDes is an effect placed at the throw point; the urn and effect share the player and
		// throw point as their references.
		Scene(); var d = Dagger(); var u = Urn(1); var s = Off<SelfDes>("Fx", root);
		u.P0 = s.P0 = pl.transform; u.ThrowPos = s.ThrowPos = tp; u.Yoffset = 1; s.Yoffset = 2; u.MovePower = 500; u.ColTime = 0.2f; u.LifeTime = 0.6f;
		Go(); Face(-1); On(d); On(u); On(s);
		var col = u.GetComponent<Collider2D>();
		// Facing -1 the dagger starts at the throw point and flies at +40, the urn at +10 from
		// MovePower 500, one unit up from Yoffset 1.
		Assert.Equal(tp.position, d.transform.position); Assert.Equal(40f, d.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(new Vector3(1, 3, 0), u.transform.position); Assert.Equal(10f, u.GetComponent<Rigidbody2D>().velocity.x);
		// Yoffset 2 puts the effect at (1, 4, 0) and it takes the hero's z facing of -1.
		Assert.Equal(new Vector3(1, 4, 0), s.transform.position); Assert.Equal(-1f, s.transform.localScale.z);
		// ColTime 0.2: the urn's collider is on at 0.16 s and off by 0.22 s.
		EngineLoop.Run(0.16f); Assert.True(col.enabled);
		EngineLoop.Run(0.06f); Assert.False(col.enabled);
		// The dagger is still out at 0.44 s and gone by 0.54 s.
		EngineLoop.Run(0.22f); Assert.True(d.gameObject.activeSelf);
		EngineLoop.Run(0.1f); Assert.False(d.gameObject.activeSelf);
		Face(1); On(d); Assert.Equal(-40f, d.GetComponent<Rigidbody2D>().velocity.x);
		// Switching the urn off and on again turns its collider back on and restarts LifeTime 0.6:
		// alive at 0.54 s, gone by 0.64 s.
		u.gameObject.SetActive(false); On(u); Assert.True(col.enabled);
		EngineLoop.Run(0.54f); Assert.True(u.gameObject.activeSelf);
		EngineLoop.Run(0.1f); Assert.False(u.gameObject.activeSelf);
	}

	/// <summary>
	/// CN is the coin's value field; Coin(0) is expected to pay 1 gold, not 0.
	/// </summary>
	GetItems Coin(int cn)
	{
		var c = Off<GetItems>("Coin", root, typeof(Rigidbody2D), typeof(AudioSource), typeof(CircleCollider2D), typeof(tk2dSprite));
		c.sprite = c.GetComponent<tk2dSprite>(); c.CN = cn; On(c); return c;
	}

	static GetEquipment Drop(string n)
	{
		// Clones the drop template at the origin, sets the item it shows, and steps once so its
		// start-up checks run.
		var g = ((GameObject)Object.Instantiate(Item(), Vector3.zero, Quaternion.identity)).GetComponent<GetEquipment>();
		g.sprite.SetSprite(n); EngineLoop.Step(); return g;
	}

	[Fact]
	public void CoinsAndDropsPickedUpPayGoldAndCount()
	{
		Scene(); Go();
		var c = Coin(5); Touch(c, pl);
		// A 5 coin adds 5 gold and the coin label updates to match.
		Assert.Equal(5, dm.Gold); Assert.Equal("5", Text("CurrentCoin"));
		// A 0 coin still adds 1, taking gold from 5 to 6.
		Touch(Coin(0), pl); Assert.Equal(6, dm.Gold);
		var g = Drop("potion1"); Touch(g, pl);
		// Collecting a potion1 drop adds one to P1N and to the item button's count.
		Assert.Equal(1, dm.P1N); Assert.Equal("1", Text("itemNum"));
		Assert.Equal("You have received [000000]Small Potion[-]", Text("GetItemSign"));
		// Both collected pickups are switched off within 2.1 s.
		EngineLoop.Run(2.1f); Assert.False(c.gameObject.activeSelf || g.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("english", "You have received [000000]Axe 2[-]")]
	[InlineData("korean", "[000000]도끼 2[-] 획득!")]
	[InlineData("japanese", "[000000]斧 2[-] 獲得!")]
	public void GearDropSetsItsFlagAndAnnouncesInTheLanguage(string lang, string msg)
	{
		// The language is set after Go, so the announcement uses it at pickup time.
		Scene(); Go(); Localization.language = lang;
		Touch(Drop("Axe2"), pl);
		Assert.True(dm.Axe2); Assert.Equal(msg, Text("GetItemSign"));
	}

	[Fact]
	public void OwnedGearHidesUncollectedCoinFadesAndShrineGivesOncePerDay()
	{
		Scene();
		var s = Off<DateReward>("Shrine", root); s.ITEM = Item(); s.dropname1 = "potion1"; s.dropname2 = "potion2"; s.dropname3 = "potion3";
		// Axe3 is marked owned, so a fresh Axe3 drop is expected to switch itself off on its first
		// step.
		Go(); dm.Axe3 = true;
		Assert.False(Drop("Axe3").gameObject.activeSelf);
		var c = Coin(1); var col = c.GetComponent<Collider2D>();
		// An uncollected coin keeps its collider until about 20 s, then is gone a second later.
		EngineLoop.Run(19.9f); Assert.True(col.enabled);
		EngineLoop.Run(0.2f); Assert.False(col.enabled);
		EngineLoop.Run(1); Assert.False(c.gameObject.activeSelf);
		// Seed 1 rolls slot 2 of 1-5.
		UnityEngine.Random.seed = 1; On(s);
		Assert.Equal("potion2", Object.FindObjectsOfType<GetEquipment>().Single().sprite.CurrentSprite.name);
		// Day is stored as month times 100 plus day, so the 5th of March is 305.
		Assert.Equal(System.DateTime.Now.Month * 100 + System.DateTime.Now.Day, dm.Day);
		// Enabling the shrine a second time on the same day makes no new drop and shows the
		// come-back text.
		s.gameObject.SetActive(false); On(s);
		Assert.Single(Object.FindObjectsOfType<GetEquipment>()); Assert.Equal("Come back tomorrow.", Text("PopUpSign"));
	}

	[Fact]
	public void GeneratorsSpawnPooledMonsters()
	{
		Scene(); var mon = P("Mon");
		// GenTime 0.05 with an x range of -2 to 2 around the generator.
		var g = Off<GenUpdate>("Gen", root); g.Mon = mon; g.PosT = g.transform; g.GenTime = 0.05f; g.Xrange1 = -2; g.Xrange2 = 2; On(g);
		var p = Off<Gen_Pool>("Pool", root); p.Mon = mon; p.PosT = p.transform; On(p);
		Go(); EngineLoop.Run(0.3f);
		// Five monsters after 0.3 s, all inside the x range; after another second the count is 10.
		Assert.Equal(5, Live(g.objectPool));
		Assert.All(g.objectPool.ObjectList.Where(o => o.activeSelf), o => Assert.InRange(o.transform.position.x, -2f, 2f));
		EngineLoop.Run(1); Assert.Equal(10, Live(g.objectPool));
		// GenMon0(3) releases the first monster at once, the second on the next step and the third
		// by 0.1 s later.
		p.StartCoroutine(p.GenMon0(3)); Assert.Equal(1, Live(p.objectPool));
		EngineLoop.Step(); Assert.Equal(2, Live(p.objectPool));
		EngineLoop.Run(0.1f); Assert.Equal(3, Live(p.objectPool));
	}

	[Fact]
	public void StonesIceAndTimedCollidersFollowTheirTriggersAndTimers()
	{
		Scene();
		// The stone is placed in x 2 to 4 and drops its rock after StoneDelay 0.1.
		var s = Off<Stone>("Stone", root); s.X1 = 2; s.X2 = 4; s.StoneDelay = 0.1f; s.CrashEffect = Make("Crash", s.gameObject);
		var r = Off<StoneRandom>("Rock", s.gameObject, typeof(Rigidbody2D)); r.Effect = Make("Dust", root); s.Stone0 = r.gameObject;
		var ground = Make("Ground", root, typeof(BoxCollider2D)); ground.tag = "Ground";
		var ice = Off<IceDrop>("Ice", root, typeof(BoxCollider2D)); ice.IceRigid = Make("Block", root, typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
		ice.DropEffect = Make("Drop", root); ice.Delay = 0.1f;
		// The trap's collider turns on after delay 0.1 and off OffTime 0.3 later.
		var t = Off<ColliderTimer>("Trap", root, typeof(BoxCollider2D)); t.BoxCol = t.GetComponent<Collider2D>(); t.delay = 0.1f; t.OffTime = 0.3f;
		On(s); On(ice); On(t); Go();
		Assert.InRange(s.transform.position.x, 2f, 4f); Assert.False(r.gameObject.activeSelf || t.BoxCol.enabled);
		EngineLoop.Run(0.1f); Assert.True(r.gameObject.activeSelf && t.BoxCol.enabled);
		// Only the ground stops the rock: touching the player leaves it active, touching the
		// ground hides it and shows the dust effect.
		Touch(r, pl); Assert.True(r.gameObject.activeSelf);
		Touch(r, ground); Assert.False(r.gameObject.activeSelf); Assert.True(r.Effect.activeSelf);
		// At 0 HP the player does not set off the ice; at 1 HP it does.
		dm.CurrentHP = 0; Touch(ice, pl); Assert.False(ice.DropEffect.activeSelf);
		dm.CurrentHP = 1; Touch(ice, pl);
		// On trigger the block starts kinematic and the trigger collider turns off; 0.1 s later
		// the block falls freely.
		Assert.True(ice.DropEffect.activeSelf && ice.IceRigid.isKinematic); Assert.False(ice.GetComponent<Collider2D>().enabled);
		EngineLoop.Run(0.1f); Assert.False(ice.IceRigid.isKinematic);
		EngineLoop.Run(0.2f); Assert.False(t.BoxCol.enabled);
	}
}
