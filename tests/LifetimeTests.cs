/*
 * Scene tests for camera rigs, HUD helpers, timers, self-disabling objects and level-surviving
 * objects. Each test builds its objects under the inactive root S, wires their fields, and only
 * then activates S. That order lets each component see its final settings when it first runs. Time
 * is then advanced with EngineLoop.Step or EngineLoop.Run, and the test asserts positions,
 * activity and label state.
 */
using System;
using System.IO;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using Xunit;

public class LifetimeTests : SceneTest
{
	/// <summary>
	/// Inactive parent for every object made through C. Activating it starts all components of a
	/// test at once.
	/// </summary>
	GameObject S;

	public LifetimeTests()
	{
		S = Make("Scene");
		S.SetActive(false);
	}

	/// <summary>
	/// Makes a child of S named name, with any extra component types, and adds T last. T can then
	/// find the extra components it needs on the same object.
	/// </summary>
	T C<T>(string name, params Type[] more) where T : Component
	{
		GameObject go = Make(name, S, more);
		return go.AddComponent<T>();
	}

	static float X(Component c) { return c.transform.position.x; }

	[Fact]
	public void CameraFollowsTheHero()
	{
		GameObject p = Make("Player", S);
		Followcam fc = C<Followcam>("FollowCam");
		fc.TargetPlayer = p.transform;
		fc.Xmin = -1;
		fc.Xmax = 2;
		followPlayer fp = C<followPlayer>("Shadow");
		ProCamera2D pro = C<ProCamera2D>("Main Camera");
		pro.transform.position = new Vector3(3, 4, -10);
		C<ProcamOff>("FixedView");
		S.SetActive(true);
		// The first step shows the Followcam at (0,1,0), so it did not start where the hero is. It
		// also shows that ProcamOff switched the ProCamera2D off and put it at the origin,
		// replacing the (3,4,-10) set above.
		EngineLoop.Step();
		Assert.Equal(new Vector3(0, 1, 0), fc.transform.position);
		Assert.False(pro.enabled);
		Assert.Equal(Vector3.zero, pro.transform.position);
		EngineLoop.Run(0.04f);
		Assert.Equal(new Vector3(0, 2.3f, 0), fc.transform.position);
		p.transform.position = new Vector3(10, 0, 0);
		EngineLoop.Step();
		// With the hero at x 10, one step brings the camera only to x 1. After another 0.1 s it
		// stops at Xmax 2. Sending the hero to x -10 stops it at Xmin -1, so it moves gradually
		// and is clamped to Xmin..Xmax.
		Assert.Equal(1f, X(fc), 4);
		// The Shadow object copies the hero's position exactly within the same step.
		Assert.Equal(p.transform.position, fp.transform.position);
		EngineLoop.Run(0.1f);
		Assert.Equal(2f, X(fc), 4);
		p.transform.position = new Vector3(-10, 0, 0);
		EngineLoop.Run(0.1f);
		Assert.Equal(-1f, X(fc), 4);
	}

	[Fact]
	public void SetzeroHoldsOnBossThenRidesWithHeroAndPinsAtEdges()
	{
		GameObject p = Make("Player", S), boss = Make("Boss", S);
		boss.transform.position = new Vector3(50, 5, 0);
		p.transform.position = new Vector3(20, 0, 0);
		setzero z = C<setzero>("Rig");
		Make("Main Camera", z.gameObject, typeof(Camera));
		z.P0 = p;
		z.Boss = boss.transform;
		z.Follow = true;
		z.X2 = 100;
		// With LocalTime at 0.055 the rig is still on the boss after 0.1 s: boss (50,5,0) plus
		// OffsetCam (0,1,-10) gives (50,6,-10).
		z.LocalTime = 0.055f;
		z.OffsetCam = new Vector3(0, 1, -10);
		S.SetActive(true);
		EngineLoop.Run(0.1f);
		Assert.Equal(new Vector3(50, 6, -10), z.transform.position);
		EngineLoop.Run(0.04f);
		// By 0.14 s the rig has been parented to the hero and sits at the hero's (20,0,0) plus the
		// offset.
		Assert.Same(p.transform, z.transform.parent);
		Assert.Equal(new Vector3(20, 1, -10), z.transform.position);
		// The 16:9 view of size 5 is 80/9 wide each side, so the bounds 0..100 hold x in 80/9..100-80/9.
		p.transform.position = new Vector3(3, 0, 0);
		EngineLoop.Step();
		// Near the left bound the rig leaves the hero's hierarchy, so the clamped world position
		// is not carried by the parent.
		Assert.Null(z.transform.parent);
		Assert.Equal(new Vector3(80f / 9, 1, -10), z.transform.position);
		p.transform.position = new Vector3(95, 2, 0);
		EngineLoop.Step();
		// Hero at (95,2) gives y 2+1 = 3, while x is held at the right limit 100-80/9.
		Assert.Equal(new Vector3(100 - 80f / 9, 3, -10), z.transform.position);
	}

	[Fact]
	public void HudHelpersShowWhatTheyTrack()
	{
		GameObject ui = Make("UIRoot", S);
		Transform hud = C<setHUDParent>("DamageText").transform;
		HUDFPS f = C<HUDFPS>("FPS", typeof(UILabel));
		// The label reference is set by hand after the UILabel component has been added.
		f.LB = f.GetComponent<UILabel>();
		UILabel fade = C<LabelAlpha>("Title", typeof(UILabel)).GetComponent<UILabel>();
		TogglePosition tp = C<TogglePosition>("Pos", typeof(UIToggle));
		tp.TargetObject = Make("Panel", S);
		tp.Pos1 = Vector3.up;
		tp.Pos2 = Vector3.down;
		UISprite flip = C<ToggleFilp>("Flip", typeof(UIToggle), typeof(UISprite)).GetComponent<UISprite>();
		UISlider sl = C<UISlider>("Slider");
		GameObject thumb = Make("Thumb", sl.gameObject, typeof(UIButtonColor), typeof(SliderThumb));
		C<SetScrollAlpha>("Bar", typeof(UIScrollBar)).AlphaN = 0.3f;
		C<SetTileColor>("Tile", typeof(MeshRenderer)).fadeA = Color.red;
		tk2dSpriteAnimator an = C<tk2dSpriteAnimator>("Anim", typeof(aniEvents));
		S.SetActive(true);
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Run(0.6f);
		Assert.Same(ui.transform, hud.parent);
		Assert.Equal("50.00 FPS", f.LB.text);
		Assert.Equal(Color.green, f.LB.color);
		// LabelAlpha is mid-fade at 0.6 s. After a long run it has reached 1, and toggling the
		// object off and on brings it back to 0.01, so the fade restarts on enable.
		Assert.Equal(0.31f, fade.alpha, 4);
		// The slider stays at 0 while its thumb is not hovered, even with the horizontal axis held
		// at 1.
		Assert.Equal(0f, sl.value);
		Assert.Equal(0.3f, GameObject.Find("Bar").GetComponent<UIScrollBar>().alpha);
		Assert.Equal(Color.red, GameObject.Find("Tile").GetComponent<Renderer>().material.color);

		thumb.SendMessage("OnHover", true);
		EngineLoop.Run(0.2f);
		// Once hovered, 0.2 s of full axis moves the value by 0.1, which is 0.5 per second.
		Assert.Equal(0.1f, sl.value, 4);
		EngineLoop.Run(2);
		Assert.InRange(fade.alpha, 1f, 1.01f);
		fade.gameObject.SetActive(false);
		fade.gameObject.SetActive(true);
		Assert.Equal(0.01f, fade.alpha, 4);

		tp.SendMessage("OnClick");
		flip.SendMessage("OnClick");
		// The first click moves the panel to Pos1 and flips the sprite horizontally. The second
		// click returns the panel to Pos2 and unflips the sprite, so each click toggles.
		Assert.Equal(Vector3.up, tp.TargetObject.transform.localPosition);
		Assert.Equal(UIBasicSprite.Flip.Horizontally, flip.flip);
		tp.SendMessage("OnClick");
		flip.SendMessage("OnClick");
		Assert.Equal(Vector3.down, tp.TargetObject.transform.localPosition);
		Assert.Equal(UIBasicSprite.Flip.Nothing, flip.flip);

		StringWriter log = new StringWriter();
		TextWriter was = Console.Out;
		// Console output is redirected only around the call, so the test captures what aniEvents
		// prints for the event frame, 7.
		Console.SetOut(log);
		an.AnimationEventTriggered(an, null, 7);
		Console.SetOut(was);
		Assert.Equal("7", log.ToString().Trim());
	}

	[Theory]
	[InlineData(0.2f, 3, "5.00 FPS", 0)]
	[InlineData(0.05f, 9, "20.00 FPS", 1)]
	public void FpsLabelRefreshesEachIntervalRedUnder10YellowUnder30(float frame, int frames, string text, int colour)
	{
		HUDFPS f = C<HUDFPS>("FPS", typeof(UILabel));
		f.LB = f.GetComponent<UILabel>();
		f.updateInterval = 0.43f;
		S.SetActive(true);
		// The loop runs frames-1 steps, all within updateInterval 0.43. For example, 2×0.2 = 0.4
		// and 8×0.05 = 0.4, so the label is still empty.
		for (int i = 1; i < frames; i++) EngineLoop.Step(frame);
		Assert.Equal("", f.LB.text);
		// The last step crosses 0.43. First row: 3 frames / 0.6 s = 5 FPS, which shows red because
		// it is under 10. Second row: 9 frames / 0.45 s = 20 FPS, which shows yellow because it is
		// under 30.
		EngineLoop.Step(frame);
		Assert.Equal(text, f.LB.text);
		Assert.Equal(colour == 0 ? Color.red : Color.yellow, f.LB.color);
	}

	[Fact]
	public void SpeechFollowsMovementStateLaterChecksWinning()
	{
		Ch_Joystick c = C<Ch_Joystick>("Player", typeof(PlayMakerFSM));
		// Ch_Joystick is disabled, so only the test drives the FSM state and the Jumping flag that
		// PlayerTalk reads.
		c.enabled = false;
		PlayMakerFSM fsm = c.Movementfsm = c.GetComponent<PlayMakerFSM>();
		UILabel l = C<PlayerTalk>("Talk", typeof(UILabel)).GetComponent<UILabel>();
		S.SetActive(true);
		Func<string, bool, string> say = (state, jumping) =>
		{
			fsm.ActiveStateName = state;
			fsm.FsmVariables.GetFsmBool("Jumping").Value = jumping;
			EngineLoop.Step();
			return l.text;
		};
		Assert.Equal("서있음!", say("Stand", false));
		Assert.Equal("이동중!", say("Leftgo", false));
		// In "Rightgo" with Jumping set, the jump line is shown instead of the moving one. "Spear"
		// shows the attack line even while jumping, so some states take precedence over the flag.
		Assert.Equal("점프!", say("Rightgo", true));
		Assert.Equal("공격!", say("Spear", true));
		Assert.Equal("구른다!", say("Right Roll", false));
		// "Dead" and "Falling" give the same line.
		Assert.Equal("으앙 쥬금ㅠㅠ", say("Dead", true));
		Assert.Equal("으앙 쥬금ㅠㅠ", say("Falling", false));
	}

	[Fact]
	public void ObjectsSwitchOffInTimeOrOnGroundAndTakePlacesOnEnable()
	{
		GameObject p = Make("Player", S), target = Make("Target", S);
		p.transform.position = new Vector3(7, 0, 0);
		target.transform.position = new Vector3(1, 2, 3);
		target.transform.rotation = Quaternion.Euler(0, 0, 90);
		Timer t = C<Timer>("Timer");
		t.Time = 1;
		DeactiveTimer d = C<DeactiveTimer>("Flash");
		d.Timer = 0.5f;
		DeactiveWhenTouch bomb = C<DeactiveWhenTouch>("Bomb");
		OnEnableTracking track = C<OnEnableTracking>("Mark");
		track.transform.position = new Vector3(0, 4, 5);
		OnPostion op = C<OnPostion>("Fx");
		op.OnPos = target.transform;
		op.Offset = Vector3.up;
		Deactive2 hidden = C<Deactive2>("Hidden");
		Movemove m = C<Movemove>("Cloud");
		m.axis = Vector3.left;
		m.rate = 10;
		m.transform.position = new Vector3(-2.9f, 1, 0);
		S.SetActive(true);
		// OnEnableTracking takes the player's x (7) and keeps its own y and z (4,5) as soon as S
		// is activated.
		Assert.Equal(new Vector3(7, 4, 5), track.transform.position);
		// OnPostion moves to its target (1,2,3) plus Offset up, giving (1,3,3), and copies the
		// target's rotation.
		Assert.Equal(new Vector3(1, 3, 3), op.transform.position);
		Assert.Equal(target.transform.rotation, op.transform.rotation);
		Assert.False(hidden.gameObject.activeSelf);
		EngineLoop.Step();
		Assert.Equal(new Vector3(3, 1, 0), m.transform.position);

		// A collider that is not tagged "Ground" leaves the bomb active. Only the Ground-tagged
		// floor switches it off.
		bomb.SendMessage("OnTriggerEnter2D", Make("Wall", null, typeof(BoxCollider2D)).GetComponent<Collider2D>());
		Assert.True(bomb.gameObject.activeSelf);
		GameObject ground = Make("Floor", null, typeof(BoxCollider2D));
		ground.tag = "Ground";
		bomb.SendMessage("OnTriggerEnter2D", ground.GetComponent<Collider2D>());
		Assert.False(bomb.gameObject.activeSelf);

		// At 0.38 s the 0.5 s Flash is still on, and at 0.58 s it is off. The 1 s Timer is still
		// on at 0.58 s and off by 1.08 s.
		EngineLoop.Run(0.38f);
		Assert.True(d.gameObject.activeSelf);
		EngineLoop.Run(0.2f);
		Assert.False(d.gameObject.activeSelf);
		Assert.True(t.gameObject.activeSelf);
		EngineLoop.Run(0.5f);
		Assert.False(t.gameObject.activeSelf);
	}

	[Fact]
	public void TimersFollowTimeScaleAndZeroMeansNever()
	{
		Timer t = C<Timer>("Timer"), never = C<Timer>("Always");
		t.Time = 1;
		DeactiveTimer d = C<DeactiveTimer>("Flash");
		d.Timer = 0.5f;
		Time.timeScale = 0.5f;
		S.SetActive(true);
		// At timeScale 0.5, 0.8 real seconds count as 0.4 and 1.0 real second as 0.5. Flash goes
		// off only at that 0.5 mark, so the timers use scaled time.
		EngineLoop.Run(0.8f);
		Assert.True(d.gameObject.activeSelf);
		EngineLoop.Run(0.2f);
		Assert.False(d.gameObject.activeSelf);
		Time.timeScale = 0;
		// With timeScale 0, five real seconds add nothing. The Timer stays at 0.5 counted seconds
		// until 0.6 s at full scale brings it past 1.
		EngineLoop.Run(5);
		Assert.True(t.gameObject.activeSelf);
		Time.timeScale = 1;
		EngineLoop.Run(0.6f);
		Assert.False(t.gameObject.activeSelf);
		// The "Always" Timer keeps Time at its default and never switches off, because a zero Time
		// disables the countdown.
		Assert.True(never.gameObject.activeSelf);
	}

	[Fact]
	public void DestoryChildClearsChildrenAndActiveStrayTrails()
	{
		// The trail name is made twice: one copy stays active and the other, idle, is deactivated.
		// "X-WeaponTrail" alone is a different name.
		GameObject child = Make("Child", S), trail = Make("_XWeaponTrailMesh: X-WeaponTrail(Clone)"), idle = Make(trail.name), other = Make("X-WeaponTrail");
		idle.SetActive(false);
		S.AddComponent<DestoryChild>();
		S.SetActive(true);
		EngineLoop.Step();
		// DestoryChild removes its own child and the active object with the trail name. The
		// inactive copy, the differently named object and S itself survive.
		Assert.True(child == null && trail == null);
		Assert.True(idle != null && other != null && S != null);
	}

	[Fact]
	public void OnlyTheFirstKeptCopySurvivesLevels()
	{
		GameObject keep = Make("Keep", null, typeof(Dontdestroy)), clone = Make("Clone", keep, typeof(DestroyClone)), level = Make("Level");
		// Loading a level removes the ordinary Level object. The Dontdestroy object and the clone
		// parented under it survive.
		Application.LoadLevel("Map");
		EngineLoop.Step();
		Assert.True(level == null);
		Assert.True(keep != null && clone != null);
		GameObject keep2 = Make("Keep", null, typeof(Dontdestroy)), clone2 = Make("Clone", null, typeof(DestroyClone));
		EngineLoop.Step();
		// A second Keep or Clone made after the load is removed on the next step, so only the
		// first copy stays.
		Assert.True(keep2 == null && clone2 == null);
		Assert.True(keep != null && clone != null);
	}
}
