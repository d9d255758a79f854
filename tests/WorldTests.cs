/*
 * Builds small scenes in code and runs them frame by frame to check how the hero, doors, portals,
 * pop-up signs, warps, loaders, and the map and list screens behave. Level makes a bare scene with
 * a UI root, a fade sprite, a pause button and a player-tagged collider, and Hero adds a full
 * player to it. On, Spot and Make then add the parts under test. Each scene stays inactive while
 * its fields are set, and Go activates it and steps once. Hit sends trigger enter or exit messages
 * that carry the current player collider, and Up taps the W key across two steps.
 */
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
	/// <summary>
	/// S is the root of the scene being built, UI is its UI root, and Col is the collider that Hit
	/// passes to triggers.
	/// </summary>
	GameObject S, UI;
	/// <summary>
	/// Reused by every later Level call in a test, so values written before a scene change, such as
	/// NextScene, are still there when the loading scene is built.
	/// </summary>
	DataManager DM;
	Collider2D Col;

	void Level()
	{
		if (DM == null) DM = MakeIORoot();
		S = Make("Scene");
		S.SetActive(false);
		UI = Make("UI Root", S, typeof(UIRoot));
		Make("PAUSEMENU", UI).SetActive(false);
		Make("Fade", UI, typeof(UISprite), typeof(SceneFadeInOut));
		Make("Pausebutton", S, typeof(AudioSource), typeof(Pause));
		// Gives Hit a player-tagged collider even in scenes without a hero.
		Col = Make("PlayerCol", S, typeof(BoxCollider2D)).GetComponent<Collider2D>();
		Col.tag = "Player";
	}

	Ch_Joystick Hero()
	{
		Level();
		foreach (string n in new[] { "NoManaSign", "PopUpSign" }) Make(n, S, typeof(UILabel), typeof(PopUpCustom));
		Make("Main Camera", S, typeof(ProCamera2DShake));
		Make("HUD", S, typeof(PlayerDamage));
		Make("Pos0", S);
		GameObject p = Make("Player", S, typeof(BoxCollider2D), typeof(Animator), typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayMakerFSM));
		p.tag = "Player";
		// From here on, Hit reports the player's own box collider instead of the one Level made.
		Col = p.GetComponent<Collider2D>();
		Ch_Joystick j = p.AddComponent<Ch_Joystick>();
		j.Movementfsm = p.GetComponent<PlayMakerFSM>();
		j.Avatar = Make("Avatar", p).transform;
		j.Weapon = Make("Weapon", p);
		j.Weapon.SetActive(false);
		j.Weapon.AddComponent<WeaponChange>().Trail = Make("Trail", p, typeof(Xft.XWeaponTrail));
		return j;
	}

	/// <summary>
	/// Every object made this way also gets an AudioSource. With no parent, it goes under S.
	/// </summary>
	T On<T>(GameObject parent = null) where T : Component
	{
		return Make(typeof(T).Name, parent ?? S, typeof(AudioSource), typeof(T)).GetComponent<T>();
	}

	Transform Spot(float x)
	{
		Transform t = Make("Spot", S).transform;
		t.position = new Vector3(x, 0, 0);
		return t;
	}

	/// <summary>
	/// Activating S before the first step means the components start only after the test has filled
	/// in their fields.
	/// </summary>
	void Go() { S.SetActive(true); EngineLoop.Step(); }
	static void Steps(int n) { while (n-- > 0) EngineLoop.Step(); }
	/// <summary>
	/// Holds W for exactly one step, so a test sees the result of a single up press.
	/// </summary>
	static void Up() { Input.Press("W"); EngineLoop.Step(); Input.Release("W"); EngineLoop.Step(); }
	void Hit(Component c, bool enter = true) { c.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", Col); }
	static UILabel Sign() { return GameObject.Find("PopUpSign").GetComponent<UILabel>(); }

	[Fact]
	public void DoorTakesTheHeroToItsTargetOnUp()
	{
		Ch_Joystick j = Hero();
		Door a = On<Door>(), b = On<Door>();
		a.Text = "Shrine_ment1";
		a.Target = Spot(5);
		b.Target = Spot(9);
		b.buttonsound = new AudioClip();
		Go();
		// Entering a door makes it the hero's door action and shows the sign text chosen by the
		// door's Text.
		Hit(a);
		Assert.Same(a, j.DoorAction);
		Assert.Equal("Come back tomorrow.", Sign().text);
		Hit(b);
		// Leaving a after entering b must not clear the action, because it now belongs to b.
		Hit(a, false);
		Assert.Same(b, j.DoorAction);
		// Up sends the hero to b's target at x = 9, clears the action and plays b's button clip
		// through its AudioSource.
		Up();
		Assert.Equal(new Vector3(9, 0, 0), j.transform.position);
		Assert.Null(j.DoorAction);
		Assert.Same(b.buttonsound, b.GetComponent<AudioSource>().lastClip);
		// Entering and then leaving a shows that exit does clear the action when it belongs to the
		// door being left.
		Hit(a);
		Hit(a, false);
		Assert.Null(j.DoorAction);
	}

	[Fact]
	public void PortalMovesTheHeroAndTurnOnOffOpensItsMenuOnlyWhenNotPaused()
	{
		Ch_Joystick j = Hero();
		Portal p = On<Portal>();
		p.Target = Spot(7);
		TurnOnOff t = On<TurnOnOff>();
		t.UIRoot = UI;
		t.MenuName = "Shop";
		GameObject shop = Make("Shop", UI);
		shop.SetActive(false);
		Go();
		// A portal moves the hero on entry alone, with no Up needed.
		Hit(p);
		Assert.Equal(7f, j.transform.position.x);
		Pause pause = GameObject.Find("Pausebutton").GetComponent<Pause>();
		// While the game is paused, Up inside the TurnOnOff trigger must leave the Shop menu
		// closed. Once unpaused, Up opens it and pauses again.
		pause.PAUSE = true;
		Hit(t);
		Up();
		Assert.False(shop.activeSelf);
		pause.PAUSE = false;
		Up();
		Assert.True(shop.activeSelf && pause.PAUSE);
		Hit(t, false);
		Assert.Null(j.StoreAction);
	}

	[Fact]
	public void ActiveOnmenuAndPopUpButtonAnswerUpWhileTheHeroIsInside()
	{
		Ch_Joystick j = Hero();
		ActiveOnmenu a = On<ActiveOnmenu>();
		a.TargetObject = Make("Chest", S);
		a.TargetObject.SetActive(false);
		PopUpButton b = On<PopUpButton>();
		b.triggerEvent = true;
		b.Text = "NoMana";
		Go();
		// With triggerEvent set, entering shows the NoMana text at once.
		Hit(b);
		Assert.Equal("Not enough SP!", Sign().text);
		Assert.Same(b, j.PopAction);
		Hit(a);
		Up();
		Assert.True(a.TargetObject.activeSelf);
		Hit(a, false);
		Assert.Null(j.OnAciton);
		// Clearing the sign proves that the next Up shows the text again while the hero is still
		// inside b.
		Sign().text = "";
		Up();
		Assert.Equal("Not enough SP!", Sign().text);
		Hit(b, false);
		Assert.Null(j.PopAction);
	}

	[Fact]
	public void PopUpCustomFadesInHoldsForItsTimeThenFadesOut()
	{
		Level();
		PopUpCustom p = Make("Sign", S, typeof(UILabel), typeof(PopUpCustom)).GetComponent<PopUpCustom>();
		UILabel l = p.GetComponent<UILabel>();
		p.Time = 1f;
		Go();
		// With Time 1, alpha is 0.5 after 10 steps and full through step 31. It is 0.95 at step 32
		// and zero by step 52.
		p.Popup("Hi");
		Steps(10);
		Assert.Equal(0.5f, l.alpha, 4);
		Steps(21);
		Assert.Equal(1f, l.alpha, 4);
		Steps(1);
		Assert.Equal(0.95f, l.alpha, 4);
		Steps(20);
		Assert.Equal(0f, l.alpha, 4);
		Assert.Equal("Hi", l.text);
	}

	[Fact]
	public void HiddenPlaceTurnsSeeThroughAndThroughBlockLetsTheHeroUpFromBelow()
	{
		Level();
		// While the player is below the block, one ignored pair is expected. Once the player is
		// above, none is expected.
		Col.transform.position = Vector3.down;
		Renderer h = On<MeshRenderer>();
		h.gameObject.AddComponent<HiddenPlace>();
		h.material.color = new Color(1, .5f, .5f);
		On<BoxCollider2D>().gameObject.AddComponent<ThroughBlock>();
		Go();
		Assert.Single(Physics2D.ignoredColliders);
		Col.transform.position = Vector3.up;
		EngineLoop.Step();
		Assert.Empty(Physics2D.ignoredColliders);
		Hit(h);
		// Inside the hidden place only alpha changes, to 0.1. Leaving sets it back to 1.
		Assert.Equal(new Color(1, .5f, .5f, .1f), h.material.color);
		Hit(h, false);
		Assert.Equal(1f, h.material.color.a);
	}

	/// <summary>
	/// Runs 20 steps before the hero enters, and stops time first, so the tests can see that
	/// entering restarts it.
	/// </summary>
	Warp Warp(bool straight, int open)
	{
		Level();
		DM.MapOpen = open;
		Warp w = On<Warp>();
		w.SceneName = "Cave";
		w.NextPos = 2;
		w.MapOpenN = 3;
		w.Straight = straight;
		Go();
		Steps(20);
		Time.timeScale = 0;
		Hit(w);
		return w;
	}

	loading Loader()
	{
		loading l = On<loading>();
		l.Label = On<UILabel>();
		l.Bar = On<UIProgressBar>();
		return l;
	}

	[Fact]
	public void WarpFadesToTheLoadingSceneWhichLoadsTheNextScene()
	{
		// MapOpen starts at 1 and is raised to the warp's MapOpenN of 3.
		Warp(false, 1);
		Assert.True(GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(("Cave", 2, 3), (DM.NextScene, DM.Pos, DM.MapOpen));
		// Nine steps after entering, the fade is half visible and no scene has loaded. Twenty
		// steps after entering, the loading scene is loaded.
		Steps(9);
		Assert.Equal(0.5f, GameObject.Find("Fade").GetComponent<UISprite>().alpha, 4);
		Assert.Equal("", Application.loadedLevelName);
		Steps(11);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		// The new scene plays the loading scene and reuses the data object that still holds Cave.
		Level();
		loading l = Loader();
		Go();
		Assert.Equal("0 %", l.Label.text);
		Steps(100);
		// The label counts up to 100 % over 100 steps as the bar fills, and the next step loads
		// Cave.
		Assert.Equal(("100 %", 1f, "LoadingScene"), (l.Label.text, l.Bar.value, Application.loadedLevelName));
		Steps(1);
		Assert.Equal("Cave", Application.loadedLevelName);
	}

	[Fact]
	public void StraightWarpLoadsItsSceneAndNeverLowersMapOpen()
	{
		// MapOpen 5 is above the warp's 3, so it stays at 5. A straight warp loads Cave itself
		// rather than the loading scene.
		Warp(true, 5);
		Assert.Equal(5, DM.MapOpen);
		Steps(20);
		Assert.Equal("Cave", Application.loadedLevelName);
	}

	[Fact]
	public void OnWarpWarpsAsItsSceneStarts()
	{
		Level();
		OnWarp w = On<OnWarp>();
		w.SceneName = "Cave";
		w.NextPos = 1;
		w.MapOpenN = 4;
		Go();
		Assert.True(GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE);
		// The warp happens on activation alone, with no trigger.
		Assert.Equal(("Cave", 1, 4), (DM.NextScene, DM.Pos, DM.MapOpen));
		Steps(20);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void SimpleLoadFadesInWaitsFadesOutThenLoads()
	{
		Level();
		SimpleLoad l = On<SimpleLoad>();
		l.SceneName = "Title";
		l.DelayTime = 1f;
		l.Fade = On<UISprite>();
		Go();
		// After 120 steps the fade is near transparent but nothing has loaded. Title loads within
		// the next 150 steps.
		Steps(120);
		Assert.Equal(0f, l.Fade.alpha, 1);
		Assert.Equal("", Application.loadedLevelName);
		Steps(150);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingGoesToTitleWithoutANextScene()
	{
		Level();
		Loader();
		Go();
		// NextScene was never set, so the loader ends at Title.
		Steps(101);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingErrorShowsRetryAfterFiveSecondsAtZeroPercent()
	{
		Level();
		loadingError e = On<loadingError>();
		e.percentLabel = On<UILabel>();
		e.percentLabel.text = "5 %";
		e.RefreshBtn = Make("Retry", S);
		e.RefreshBtn.SetActive(false);
		Go();
		// At 5 % the retry button stays hidden. Once the label reads 0 %, the button appears
		// between 245 and 255 steps later.
		Steps(300);
		Assert.False(e.RefreshBtn.activeSelf);
		e.percentLabel.text = "0 %";
		Steps(245);
		Assert.False(e.RefreshBtn.activeSelf);
		Steps(10);
		Assert.True(e.RefreshBtn.activeSelf);
	}

	[Theory]
	[InlineData(3, "Town")]
	[InlineData(4, "Cave")]
	public void IsFirstPicksTheSceneByDayAndFadeLoadSceneActsOnItsFirstClick(int day, string scene)
	{
		Level();
		DM.Day = day;
		isFirst f = On<isFirst>();
		f.Day = 3;
		f.Scene0 = "Town";
		f.Scene1 = "Cave";
		FadeLoadScene b = f.gameObject.AddComponent<FadeLoadScene>();
		b.NextPos = 4;
		FadeEffect white = On<UISprite>().gameObject.AddComponent<FadeEffect>();
		white.Mixer = new UnityEngine.Audio.AudioMixer();
		Go();
		// By step 110 the white fade has set BgmVol to -80 and stopped time.
		Steps(110);
		float vol;
		Assert.True(white.Mixer.GetFloat("BgmVol", out vol) && vol == -80f);
		Assert.Equal(0f, Time.timeScale);
		// Day 3, equal to f.Day, picks Scene0, and day 4 picks Scene1. The first click also
		// restores time and sets Pos to 4.
		b.SendMessage("OnClick");
		Assert.Equal((1f, scene, 4), (Time.timeScale, DM.NextScene, DM.Pos));
		DM.NextScene = "";
		// A second click must write nothing, so NextScene stays empty.
		b.SendMessage("OnClick");
		Assert.Equal("", DM.NextScene);
		Steps(21);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, "Map_tutorial")]
	[InlineData(2, "Title")]
	public void TimeActiveSendsDayOneToTheTutorialAndLaterDaysToTitle(int day, string scene)
	{
		Level();
		DM.Day = day;
		DM.Pos = 3;
		TimeActive t = On<TimeActive>();
		t.isScene = true;
		t.Time = 1f;
		t.Fade = On<UISprite>();
		Go();
		Steps(200);
		// Day 1 goes to Map_tutorial and day 2 goes to Title. Both go through the loading scene,
		// and Pos is reset from 3 to 0.
		Assert.Equal((scene, 0, "LoadingScene"), (DM.NextScene, DM.Pos, Application.loadedLevelName));
	}

	/// <summary>
	/// Replaces DM with a fresh object and builds three points numbered 1 to 3. Each point sits
	/// 2735.5 units left of the one before and has a New child.
	/// </summary>
	MapOpen[] Map(int open)
	{
		DM = MakeIORoot();
		DM.MapOpen = open;
		S = Make("Map");
		S.SetActive(false);
		S.AddComponent<UIScrollView>().horizontalScrollBar = On<UIScrollBar>();
		GameObject g = Make("Points", Make("Grid", S));
		MapOpen[] p = new MapOpen[3];
		for (int n = 0; n < 3; n++)
		{
			p[n] = Make("Point", g, typeof(UISprite), typeof(BoxCollider2D), typeof(UIButton), typeof(MapOpen), typeof(AutoMapFocus)).GetComponent<MapOpen>();
			p[n].Num = n + 1;
			p[n].transform.localPosition = new Vector3(-2735.5f * n, 0, 0);
			Make("New", p[n].gameObject, typeof(NewWayCheck));
		}
		return p;
	}

	[Fact]
	public void MapDimsPointsBeyondMapOpenAndSelectsTheNewest()
	{
		MapOpen[] p = Map(2);
		int[] num = { 2, 3, 2, 1 };
		MapNumActive[] m = new MapNumActive[4];
		// With MapOpen 2, the expected states show that BigOn objects stay on for numbers up to 2
		// and the others stay on for numbers from 2 up. So 2 and 3 with BigOn give on and off, and
		// 2 and 1 without it give on and off.
		for (int i = 0; i < 4; i++) { m[i] = On<MapNumActive>(); m[i].BigOn = i < 2; m[i].thisNum = num[i]; }
		Go();
		Assert.Equal(new[] { 1f, 1f, .2f }, p.Select(x => x.GetComponent<UISprite>().alpha));
		Assert.Equal(new[] { true, true, false }, p.Select(x => x.GetComponent<BoxCollider2D>().enabled));
		// Point 3 is dimmed to 0.2 and made unclickable. Only point 2, which equals MapOpen, shows
		// New and starts selected.
		Assert.Equal(new[] { false, true, false }, p.Select(x => x.transform.FindChild("New").gameObject.activeSelf));
		Assert.Null(p[0].GetComponent<UIKeyNavigation>());
		Assert.True(p[1].GetComponent<UIKeyNavigation>().startsSelected);
		Assert.Equal(new[] { true, false, true, false }, m.Select(x => x.gameObject.activeSelf));
	}

	[Fact]
	public void MapFollowsPadFocusAndMapMovingScrollsOnClickAndWhilePressed()
	{
		MapOpen[] p = Map(3);
		MapMoving mm = On<MapMoving>();
		UIScrollBar bar = mm.Scrollbar0 = (UIScrollBar)S.GetComponent<UIScrollView>().horizontalScrollBar;
		mm.Val = 0.1f;
		Go();
		// Hovering under the default scheme leaves the bar where it is. Under the controller
		// scheme, hovering point i sets the bar to i/2.
		p[1].SendMessage("OnHover", true);
		Assert.Equal(0f, bar.value);
		UICamera.currentScheme = UICamera.ControlScheme.Controller;
		float[] seen = new[] { 1, 2, 0 }.Select(i => { p[i].SendMessage("OnHover", true); return bar.value; }).ToArray();
		Assert.Equal(new[] { 0.5f, 1f, 0f }, seen);
		// A click adds Val, giving 0.1. Three pressed steps add 0.1 each, giving 0.4, and the
		// three steps after release add nothing.
		mm.SendMessage("OnClick");
		Assert.Equal(0.1f, bar.value, 5);
		mm.SendMessage("OnPress", true);
		Steps(3);
		mm.SendMessage("OnPress", false);
		Steps(3);
		Assert.Equal(0.4f, bar.value, 5);
	}

	[Fact]
	public void ListGridLinksNeighboursSizesCellsAndScrollsToTheHoveredRow()
	{
		S = Make("List");
		S.SetActive(false);
		S.AddComponent<UIPanel>().viewSize = new Vector2(600, 350);
		UIScrollBar bar = On<UIScrollBar>();
		S.AddComponent<UIScrollView>().verticalScrollBar = bar;
		GameObject g = Make("Grid", S, typeof(GridSize), typeof(UIGrid));
		UIGrid grid = g.GetComponent<UIGrid>();
		grid.maxPerLine = 3;
		grid.cellHeight = 100;
		// Seven cells in rows of three. Left and right link to the previous and next cell even
		// across rows, so cell 6 goes left to cell 5. Up and down move three cells and stop at the
		// edges.
		GameObject[] c = Enumerable.Range(0, 7).Select(n => Make("Cell", g, typeof(UIKeyNavigation), typeof(SetNavOnGrid), typeof(ViewinScrollview))).ToArray();
		Go();
		Assert.Equal(350f, grid.cellWidth);
		UIKeyNavigation[] k = c.Select(x => x.GetComponent<UIKeyNavigation>()).ToArray();
		// Only the first cell starts selected.
		Assert.Equal(new[] { true, false }, new[] { k[0].startsSelected, k[4].startsSelected });
		Assert.Equal(new[] { null, c[1], null, c[3] }, new[] { k[0].onLeft, k[0].onRight, k[0].onUp, k[0].onDown });
		Assert.Equal(new[] { c[3], c[5], c[1], null }, new[] { k[4].onLeft, k[4].onRight, k[4].onUp, k[4].onDown });
		Assert.Equal(new[] { c[5], null, c[3], null }, new[] { k[6].onLeft, k[6].onRight, k[6].onUp, k[6].onDown });
		c[4].SendMessage("OnHover", true);
		Assert.Equal(0f, bar.value);
		UICamera.currentScheme = UICamera.ControlScheme.Controller;
		// Under the controller scheme, the bar follows the hovered cell's row out of three: row 1
		// gives 0.5, row 2 gives 1 and row 0 gives 0.
		float[] seen = new[] { 4, 6, 0 }.Select(i => { c[i].SendMessage("OnHover", true); return bar.value; }).ToArray();
		Assert.Equal(new[] { 0.5f, 1f, 0f }, seen);
	}
}
