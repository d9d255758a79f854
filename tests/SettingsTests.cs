/*
 * Checks the settings and pause UI against a shared DataManager: the pause, menu and resume flow,
 * the HUD pieces that hide, fade or move while paused, the sound toggles and mixer volumes, the
 * controller size slider, the pad toggle, the language choice and random tips. Build makes an
 * inactive UI Root with the pause button and a closed menu. Go activates it and steps once, so any
 * objects added in between start together with it. Volumes are read back from the test mixer, with
 * NaN when a parameter was never set.
 */
using System.Collections.Generic;
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using InControl;
using UnityEngine;
using UnityEngine.Audio;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SettingsTests : SceneTest
{
	/// <summary>
	/// The shared clip and mixer let asserts compare what was played or set by reference.
	/// </summary>
	readonly AudioClip clip = new AudioClip();
	readonly AudioMixer mixer = new AudioMixer();
	DataManager dm;
	GameObject ui, menu, btn;
	Pause pause;

	// UI Root (left inactive) with the pause button and its closed PAUSEMENU holding Resume.
	void Build()
	{
		dm = MakeIORoot();
		ui = Make("UI Root");
		ui.SetActive(false);
		btn = Make("Pausebutton", ui, typeof(AudioSource), typeof(Pause));
		pause = btn.GetComponent<Pause>();
		pause.button = clip;
		menu = Make("PAUSEMENU", ui);
		Make("Resume", menu, typeof(RESUME));
		menu.SetActive(false);
	}

	void Go() { ui.SetActive(true); EngineLoop.Step(); }

	/// <summary>
	/// The extra components are added before T, so T finds them already present when it is added.
	/// </summary>
	static T Add<T>(string name, GameObject parent, params System.Type[] more) where T : Component
	{
		return Make(name, parent, more.Append(typeof(T)).ToArray()).GetComponent<T>();
	}

	/// <summary>
	/// An item button with known sizes, so the scaling test can check each value times the
	/// controller size; it shows potion1.
	/// </summary>
	ItemBtn ItemButton()
	{
		ItemBtn ib = Add<ItemBtn>("ItemBtn", ui, typeof(UISprite), typeof(AudioSource));
		ib.transform.localPosition = new Vector3(100, 40, 0);
		ib.GetComponent<UISprite>().height = 101;
		Add<UISprite>("itemType", ib.gameObject).height = 33;
		Add<UILabel>("itemNum", ib.gameObject).fontSize = 25;
		ib.Cooldown = Make("Cool", ui, typeof(UISlider));
		ib.withClick = Make("With", ui, typeof(UIToggle), typeof(UISprite));
		ib.ControllerCam = Add<Camera>("Cam", ui);
		dm.CurrentItem = "potion1";
		return ib;
	}

	/// <summary>
	/// NaN when the mixer has no such parameter, so a volume that was never set fails any equality
	/// check.
	/// </summary>
	float Vol(string name) { float v; return mixer.GetFloat(name, out v) ? v : float.NaN; }
	/// <summary>
	/// Looks the object up by name, so names must be unique in the scene.
	/// </summary>
	static bool On(string name) { return GameObject.Find(name).GetComponent<UIToggle>().value; }

	[Fact]
	public void PauseButtonOpensTheMenuAndResumeClosesIt()
	{
		Build();
		ItemBtn ib = ItemButton();
		// Deactive is expected to switch its object off once the UI starts.
		GameObject deact = Make("Deact", ui, typeof(Deactive));
		Go();
		Assert.False(deact.activeSelf);
		btn.SendMessage("OnClick");
		AudioSource src = btn.GetComponent<AudioSource>();
		Assert.True(menu.activeSelf && pause.PAUSE);
		Assert.Same(clip, src.lastClip);
		// Switched back on while the menu is open; the pause must still hold time at zero through
		// a second of engine time.
		deact.SetActive(true);
		EngineLoop.Run(1);
		Assert.Equal(0f, Time.timeScale);
		dm.P1N = 3;
		// Plays a null clip first, so the later lastClip check reflects a play made by the resume
		// click.
		src.PlayOneShot(null);
		menu.transform.FindChild("Resume").SendMessage("OnClick");
		EngineLoop.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.PAUSE || menu.activeSelf);
		Assert.Same(clip, src.lastClip);
		// P1N was changed while paused; after Resume the item button shows the new potion1 count.
		Assert.Equal("3", ib.transform.FindChild("itemNum").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AppPauseOpensTheMenuOnlyWhileTheHeroLives()
	{
		Build();
		Go();
		// Sent to the pause button the way the engine reports the app going to the background and
		// coming back.
		btn.SendMessage("OnApplicationPause", true);
		Assert.True(pause.PAUSE && menu.activeSelf);
		btn.SendMessage("OnApplicationPause", false);
		Assert.False(pause.PAUSE);
		// Returning clears PAUSE but leaves the menu open for the player to close.
		Assert.True(menu.activeSelf);
		menu.SetActive(false);
		dm.CurrentHP = 0;
		// With the hero at zero HP the pause flag still sets, but the menu stays shut.
		btn.SendMessage("OnApplicationPause", true);
		Assert.True(pause.PAUSE);
		Assert.False(menu.activeSelf);
	}

	[Fact]
	public void WhilePausedTheHudHidesAndFadesAndTheBlurWaitsForCinematics()
	{
		Build();
		GameObject stick = Make("Stick", ui);
		Add<PauseEnable>("Hider", ui).Object0 = stick;
		UISprite tr = Add<UISprite>("Tr", ui, typeof(PauseTransperent));
		WhenPauseAlpha sa = Add<WhenPauseAlpha>("SA", ui, typeof(UISprite));
		sa.isSprite = true;
		sa.Sprite0 = sa.GetComponent<UISprite>();
		sa.Sprite0.alpha = 0.6f;
		WhenPauseAlpha la = Add<WhenPauseAlpha>("LA", ui, typeof(UISlider));
		la.Slider = la.GetComponent<UISlider>();
		la.Slider.alpha = 0.3f;
		UIWidget wd = Add<UIWidget>("WD", ui, typeof(WidgetAlpha));
		BoxCollider bc = Add<BoxCollider>("BC", ui, typeof(WhenPauseOff));
		Ears ears = Add<Ears>("Ears", ui);
		ears.OnPlay = Make("On", ui);
		ears.OffPlay = Make("Off", ui);
		ears.OffPlay.transform.position = new Vector3(5, 0, 0);
		BlurOptimized blur = Add<BlurOptimized>("Cam", ui, typeof(BlurOnOff));
		ProCamera2DCinematics cine = Add<ProCamera2DCinematics>("Cine", ui);
		blur.GetComponent<BlurOnOff>().Cine = cine;
		GameObject shop = Make("Merchant", ui);
		shop.SetActive(false);
		Add<MerchantMenu>("M", shop).Pausebtn = btn;
		Go();
		// WidgetAlpha sets 0.8 on start, which is also the value restored after the pause.
		Assert.Equal(0.8f, wd.alpha);
		// The cinematic is running when the merchant opens, so the blur must stay off until it
		// ends.
		cine.IsActive = true;
		// Opening the merchant menu pauses the game through its Pausebtn.
		shop.SetActive(true);
		EngineLoop.Step();
		Assert.True(pause.PAUSE);
		Assert.False(stick.activeSelf || bc.enabled || blur.enabled);
		Assert.Equal(new float[] { 0, 0, 0, 0 }, new[] { tr.alpha, sa.Sprite0.alpha, la.Slider.alpha, wd.alpha });
		// Ears moves to OffPlay's position (x 5) while paused and back to OnPlay's (x 0)
		// afterwards.
		Assert.Equal(5f, ears.transform.position.x);
		cine.IsActive = false;
		EngineLoop.Step();
		// The blur waits only for the cinematic, then turns on while the game is still paused.
		Assert.True(blur.enabled);
		shop.SetActive(false);
		EngineLoop.Step();
		Assert.False(pause.PAUSE || blur.enabled);
		Assert.True(stick.activeSelf && bc.enabled);
		// Each alpha returns to its value before the pause: 1 for the transparent sprite, the
		// preset 0.6 and 0.3, and WidgetAlpha's 0.8.
		Assert.Equal(new[] { 1f, 0.6f, 0.3f, 0.8f }, new[] { tr.alpha, sa.Sprite0.alpha, la.Slider.alpha, wd.alpha });
		Assert.Equal(0f, ears.transform.position.x);
	}

	[Fact]
	public void SoundTogglesFlipTheFlagsAndMuteTheMixer()
	{
		dm = MakeIORoot();
		dm.fxBool = true;
		GameObject root = Make("Sound");
		root.SetActive(false);
		ToggleSound bgm = Add<ToggleSound>("BGM", root, typeof(UIToggle)), fx = Add<ToggleSound>("FX", root, typeof(UIToggle));
		bgm.isBGM = true;
		bgm.Mixer = fx.Mixer = mixer;
		root.SetActive(true);
		EngineLoop.Step();
		// bgmBool is left false and fxBool is set true, so music starts muted at -80 and effects
		// at 0; the BGM toggle starts off to match.
		Assert.Equal(-80f, Vol("BgmVol"));
		Assert.Equal(0f, Vol("FxVol"));
		Assert.False(On("BGM"));
		bgm.SendMessage("OnClick");
		fx.SendMessage("OnClick");
		// One click on each toggle flips its flag, its toggle state and its mixer volume.
		Assert.True(dm.bgmBool && On("BGM"));
		Assert.False(dm.fxBool || On("FX"));
		Assert.Equal(0f, Vol("BgmVol"));
		Assert.Equal(-80f, Vol("FxVol"));
	}

	[Fact]
	public void SceneStartAndBgmResetApplyTheSavedFlags()
	{
		dm = MakeIORoot();
		dm.bgmBool = true;
		// Time scale is zeroed first to show that a scene start restores it to 1.
		Time.timeScale = 0f;
		// Objects with no parent are active at once, so the single step starts all three.
		Add<RefreshVol>("Fx", null).Mixer = mixer;
		RefreshVol bg = Add<RefreshVol>("Bgm", null);
		bg.isBGM = true;
		bg.Mixer = mixer;
		BGMreset reset = Add<BGMreset>("Reset", null);
		reset.Mixer = mixer;
		EngineLoop.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Vol("BgmVol"));
		// fxBool stays false from MakeIORoot, so the effects volume starts muted.
		Assert.Equal(-80f, Vol("FxVol"));
		dm.bgmBool = false;
		// BGMreset reapplies the current bgmBool on each click, muting the music when it is false
		// and restoring 0 when it is true.
		reset.SendMessage("OnClick");
		Assert.Equal(-80f, Vol("BgmVol"));
		dm.bgmBool = true;
		reset.SendMessage("OnClick");
		Assert.Equal(0f, Vol("BgmVol"));
	}

	[Fact]
	public void SliderButtonTrapAndDelayPlayTheirSounds()
	{
		AudioListener.volume = 0.4f;
		// VolumeSlider starts from the listener volume and writes slider changes back to it.
		UISlider sl = Add<VolumeSlider>("Vol", null, typeof(UISlider)).GetComponent<UISlider>();
		Assert.Equal(0.4f, sl.value);
		sl.value = 0.25f;
		Assert.Equal(0.25f, AudioListener.volume);
		AudioSource b = Add<AudioSource>("Btn", null, typeof(ButtonSound));
		b.spatialBlend = 1;
		b.GetComponent<ButtonSound>().button = clip;
		// ButtonSound flattens the spatial blend to 0 before playing its clip.
		b.SendMessage("OnClick");
		Assert.Equal(0f, b.spatialBlend);
		Assert.Same(clip, b.lastClip);
		PlayFx pf = Add<PlayFx>("Fx", null, typeof(AudioSource));
		pf.FxSound = clip;
		pf.Vol = 0.7f;
		Collider2D rock = Add<BoxCollider2D>("Rock", null);
		AudioSource fx = pf.GetComponent<AudioSource>();
		// Only colliders tagged traps trigger the sound, which plays at the set volume of 0.7.
		pf.SendMessage("OnTriggerEnter2D", rock);
		Assert.Null(fx.lastClip);
		rock.gameObject.tag = "traps";
		pf.SendMessage("OnTriggerEnter2D", rock);
		Assert.Same(clip, fx.lastClip);
		Assert.Equal(0.7f, fx.lastVolume);
		SoundDelay sd = Add<SoundDelay>("Delay", null, typeof(AudioSource));
		sd.Clip = clip;
		sd.DelayTime = 0.5f;
		// With DelayTime 0.5, nothing has played after 0.4 s, and the clip has played after 0.6 s.
		EngineLoop.Run(0.4f);
		Assert.Null(sd.GetComponent<AudioSource>().lastClip);
		EngineLoop.Run(0.2f);
		Assert.Same(clip, sd.GetComponent<AudioSource>().lastClip);
	}

	[Fact]
	public void SizeSliderRescalesTheItemButtonWhenThePanelCloses()
	{
		Build();
		ItemBtn ib = ItemButton();
		GameObject panel = Make("Controls", ui);
		UISlider sl = Add<ControllerSize>("Size", panel, typeof(UISlider)).GetComponent<UISlider>();
		panel.SetActive(false);
		Go();
		// The slider reads the saved size when the panel opens; a size of 1 maps to slider value
		// 1.
		panel.SetActive(true);
		Assert.Equal(1f, sl.value);
		// Slider value v maps to size 0.5 + 0.5 v, so 0.3 gives 0.65. The item button keeps its
		// height until the panel closes.
		sl.value = 0.3f;
		Assert.Equal(0.65f, dm.ControllerSize, 5);
		Assert.Equal(101, ib.GetComponent<UISprite>().height);
		// Closing the panel applies the size: the camera rect height becomes 0.65 and the position
		// goes from 100 and 40 to 65 and 26. Heights go from 101 to 65 and from 33 to 21, and the
		// font from 25 to 16, with fractions dropped.
		panel.SetActive(false);
		Assert.Equal(0.65f, ib.ControllerCam.rect.height, 5);
		Assert.Equal(65f, ib.transform.localPosition.x, 4);
		Assert.Equal(26f, ib.transform.localPosition.y, 4);
		Assert.Equal(65, ib.GetComponent<UISprite>().height);
		Assert.Equal(21, ib.transform.FindChild("itemType").GetComponent<UISprite>().height);
		Assert.Equal(16, ib.transform.FindChild("itemNum").GetComponent<UILabel>().fontSize);
	}

	[Theory]
	[InlineData(0f, 1f, 1f)]
	[InlineData(0.3f, 0.5f, 0f)]
	public void TooSmallSavedSizesAreRaised(float saved, float size, float value)
	{
		// A saved 0 becomes 1 (slider 1), and a saved 0.3, below the 0.5 floor, becomes 0.5
		// (slider 0); adding the slider alone applies this.
		dm = MakeIORoot();
		dm.ControllerSize = saved;
		UISlider sl = Add<ControllerSize>("Size", null, typeof(UISlider)).GetComponent<UISlider>();
		Assert.Equal(size, dm.ControllerSize);
		Assert.Equal(value, sl.value);
	}

	[Fact]
	public void PadTogglePauseAndDeathTurnTouchControlsOff()
	{
		Build();
		TouchManager tm = Add<WhenPause>("Touch", ui, typeof(TouchManager)).GetComponent<TouchManager>();
		GameObject pad = Make("Pad", ui, typeof(UIToggle), typeof(ShowContorller));
		Go();
		// The pad toggle switches isGPad and shows as off while a gamepad is chosen, with touch
		// controls disabled.
		pad.SendMessage("OnClick");
		EngineLoop.Step();
		Assert.True(dm.isGPad);
		Assert.False(On("Pad") || tm.controlsEnabled);
		pad.SendMessage("OnClick");
		EngineLoop.Step();
		Assert.False(dm.isGPad);
		Assert.True(On("Pad") && tm.controlsEnabled);
		// Pausing disables touch controls; after unpausing, zero HP keeps them off.
		btn.SendMessage("OnClick");
		EngineLoop.Step();
		Assert.False(tm.controlsEnabled);
		pause.PAUSE = false;
		dm.CurrentHP = 0;
		EngineLoop.Step();
		Assert.False(tm.controlsEnabled);
	}

	[Fact]
	public void LanguageTogglesSwitchTheTextAndFollowTheSavedChoice()
	{
		dm = MakeIORoot();
		GameObject root = Make("Lang");
		root.SetActive(false);
		// All three toggles share group 1, so turning one on turns the others off.
		foreach (string n in new[] { "EN", "KR", "JP" }) Add<LanguageSelect>(n, root, typeof(UIToggle)).GetComponent<UIToggle>().group = 1;
		root.SetActive(true);
		EngineLoop.Step();
		// With no saved language, English starts on.
		Assert.True(On("EN"));
		GameObject.Find("KR").SendMessage("OnClick");
		Assert.Equal("korean", Localization.language);
		Assert.Equal("korean", dm.lang);
		Assert.False(On("EN"));
		// A label localized by the ID ATK shows the Korean text once the engine steps.
		Add<MenuLocal>("Atk", null, typeof(UILabel)).ID = "ATK";
		EngineLoop.Step();
		Assert.True(On("KR"));
		Assert.Equal("공격력", GameObject.Find("Atk").GetComponent<UILabel>().text);
		// Changing the saved language elsewhere moves the toggles and the active language on the
		// next step.
		dm.lang = "japanese";
		EngineLoop.Step();
		Assert.True(On("JP"));
		Assert.False(On("KR"));
		Assert.Equal("japanese", Localization.language);
		// An empty saved language leaves the current choice in place.
		dm.lang = "";
		EngineLoop.Step();
		Assert.True(On("JP"));
		Assert.Equal("japanese", Localization.language);
		GameObject.Find("EN").SendMessage("OnClick");
		Assert.Equal("english", dm.lang);
		GameObject.Find("JP").SendMessage("OnClick");
		Assert.Equal("japanese", Localization.language);
		Assert.False(On("EN"));
	}

	[Theory]
	[InlineData(SystemLanguage.Korean, "", "korean")]
	[InlineData(SystemLanguage.Japanese, "", "japanese")]
	[InlineData(SystemLanguage.French, "", "english")]
	[InlineData(SystemLanguage.Korean, "japanese", "japanese")]
	public void FirstRunFollowsTheSystemLanguage(SystemLanguage system, string saved, string lang)
	{
		// With nothing saved, the system language picks Korean or Japanese, and any other language
		// falls back to English; a saved language wins over the system one.
		Application.systemLanguage = system;
		dm = MakeIORoot();
		dm.lang = saved;
		EngineLoop.Step();
		Assert.Equal(lang, dm.lang);
		Assert.Equal(lang, Localization.language);
	}

	[Fact]
	public void RandomMessageShowsOneOfItsNumberedKeys()
	{
		GameObject tip = Make("Tip", null, typeof(UILabel));
		tip.SetActive(false);
		RandomMessage rm = tip.AddComponent<RandomMessage>();
		rm.PrefixWord = "Tip";
		rm.MaxNumber = 3;
		HashSet<string> seen = new HashSet<string>();
		// Each activation picks a key from PrefixWord1 up to PrefixWord plus MaxNumber; with seed
		// 1, thirty tries show all three keys and nothing else.
		for (int i = 0; i < 30; i++)
		{
			tip.SetActive(true);
			seen.Add(tip.GetComponent<UILabel>().text);
			tip.SetActive(false);
		}
		Assert.Equal(new[] { "Tip1", "Tip2", "Tip3" }, seen.OrderBy(s => s));
		// With MaxNumber 1 the only key is Shrine_ment1, and the label shows its localized text
		// rather than the key.
		rm.PrefixWord = "Shrine_ment";
		rm.MaxNumber = 1;
		tip.SetActive(true);
		Assert.Equal("Come back tomorrow.", tip.GetComponent<UILabel>().text);
	}
}
