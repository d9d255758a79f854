/*
 * Checks the platform-service glue around the saved game: the Google Play connection and
 * achievement unlocks driven by DataManager fields, the review prompt, the link and recording
 * buttons, the record on/off pair and the Anticheck switch-off. Each test builds the IORoot
 * through IO, which fills DataManager before activation. It then advances the engine with Steps
 * and reads back the calls and results the services recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServicesTests : SceneTest
{
	/// <summary>
	/// Fields are set while the object is inactive so they are already in place when it is switched
	/// on; the single step afterwards lets the first engine update see them.
	/// </summary>
	static DataManager IO(Action<DataManager> set)
	{
		GameObject io = Make("IORoot");
		io.SetActive(false);
		DataManager dm = io.AddComponent<DataManager>();
		io.AddComponent<AchiveManager>();
		set(dm);
		io.SetActive(true);
		EngineLoop.Step();
		return dm;
	}

	static void Steps(int n) { for (int i = 0; i < n; i++) EngineLoop.Step(); }

	/// <summary>
	/// Achievement IDs reported so far, in the order they were unlocked.
	/// </summary>
	static List<string> Unlocked { get { return SA_Singleton<GooglePlayManager>.Instance.UnlockedAchievements; } }

	[Fact]
	public void ConnectsOnceAfter100StepsAndButtonShowsAchievements()
	{
		IO(d => d.MapOpen = 4);
		GooglePlayConnection conn = SA_Singleton<GooglePlayConnection>.Instance;
		// IO has already taken one step, so 99 more still leave the connect count at zero and the
		// next one brings exactly one call.
		Steps(99);
		Assert.Equal(0, conn.ConnectCalls);
		Steps(1);
		Assert.Equal(1, conn.ConnectCalls);
		Steps(20);
		// MapOpen 4 is the first stage threshold, so the only unlock expected is BS1.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_BS1" }, Unlocked);

		GameObject button = UI<gamecenteropen>("Achievements");
		// Of these two clicks, one before and one after the state is set to connected, the connect
		// count rises by one and the achievements screen count reaches two.
		button.SendMessage("OnClick");
		GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
		button.SendMessage("OnClick");
		Assert.Equal(2, conn.ConnectCalls);
		Assert.Equal(2, SA_Singleton<GooglePlayManager>.Instance.AchievementsUIShown);
	}

	[Fact]
	public void EachGearSetAndStageUnlocksOnce()
	{
		DataManager dm = IO(d => { });
		Assert.Empty(Unlocked);
		dm.EqAll();
		// Clearing one helmet flag holds back the helmet unlock until it is set again, which is
		// why HELMET ends the list.
		dm.Helmet11 = false;
		Steps(2);
		dm.Helmet11 = true;
		Steps(2);
		// Substring(20) drops the shared YOUR_ACHIEVEMENT_ID_ prefix, leaving just the set name.
		Assert.Equal("ARMOR BOOTS SHIELD AXE DAGGER MACE SPEAR SWORD HELMET", string.Join(" ", Unlocked.Select(s => s.Substring(20))));
		int k = 0;
		// Each threshold is checked from just below: at m - 1 nothing new unlocks, and at m the
		// next stage ID is appended. After seven stages, 9 gear IDs plus 7 stage IDs make 16.
		foreach (int m in new[] { 4, 6, 9, 11, 14, 18, 21 })
		{
			dm.MapOpen = m - 1;
			Steps(1);
			Assert.Equal(9 + k, Unlocked.Count);
			dm.MapOpen = m;
			Steps(2);
			Assert.Equal("YOUR_ACHIEVEMENT_ID_BS" + ++k, Unlocked.Last());
		}
		Assert.Equal(16, Unlocked.Count);
	}

	[Theory]
	[InlineData(SystemLanguage.Korean, "재밌게 플레이 하셨나요?", MNDialogResult.RATED, 1)]
	[InlineData(SystemLanguage.Japanese, "おもしろくプレイしましたか？", MNDialogResult.REMIND, 0)]
	[InlineData(SystemLanguage.French, "Like this game?", MNDialogResult.DECLINED, 1)]
	public void ReviewAskedPastAskDayInPlayersLanguageAndAnswerStored(SystemLanguage lang, string title, MNDialogResult answer, int stored)
	{
		Application.systemLanguage = lang;
		DataManager dm = IO(d => d.Day = 3);
		// Each call adds a new AskReview with AskDay 3 and steps once; it asks only when Day is
		// past AskDay, so Day 3 shows nothing and Day 4 shows one dialog.
		Action review = () => { UI<AskReview>("Review", r => r.AskDay = 3); Steps(1); };
		review();
		Assert.Empty(MobileNativeRateUs.Shown);
		dm.Day = 4;
		review();
		MobileNativeRateUs rate = Assert.Single(MobileNativeRateUs.Shown);
		Assert.Equal(title, rate.Title);
		rate.OnComplete(answer);
		Assert.True(PlayerPrefs.HasKey("didReview"));
		// RATED and DECLINED store 1, and REMIND stores 0; a third ask then adds a dialog only
		// when 0 was stored, giving 2 - stored dialogs in total.
		Assert.Equal(stored, PlayerPrefs.GetInt("didReview"));
		review();
		Assert.Equal(2 - stored, MobileNativeRateUs.Shown.Count);
	}

	[Fact]
	public void OpenURLOpensOnlyASetURL()
	{
		UI<OpenURL>("Link", u => u.URL = "https://studio.example/game").SendMessage("OnClick");
		// A link with no URL opens nothing, so the list holds only the first.
		UI<OpenURL>("NoLink").SendMessage("OnClick");
		Assert.Equal(new[] { "https://studio.example/game" }, Application.openedURLs);
	}

	[Fact]
	public void RecordButtonsDriveRecorderAndRecOnOffSwaps()
	{
		// Each button object is named after the EveryButton bool field that reflection sets to
		// true before activation.
		Action<string> press = f => UI<EveryButton>(f, b => typeof(EveryButton).GetField(f).SetValue(b, true)).SendMessage("OnClick");
		press("isShow");
		press("isRec");
		Assert.True(Everyplay.IsRecording);
		Assert.Equal(60, Everyplay.TargetFPS);
		press("isStop");
		press("isPlay");
		Assert.False(Everyplay.IsRecording);
		Assert.Equal("Show SetTargetFPS StartRecording StopRecording PlayLastRecording", string.Join(" ", Everyplay.Calls));

		GameObject root = Make("UI Root");
		root.SetActive(false);
		RecOnOff on = Make("RecOn", root, typeof(RecOnOff)).GetComponent<RecOnOff>(), off = Make("RecOff", root, typeof(RecOnOff)).GetComponent<RecOnOff>();
		on.TargetObject = off.gameObject;
		off.TargetObject = on.gameObject;
		// Only RecOn starts visible; each click hides the clicked object and shows its target.
		off.gameObject.SetActive(false);
		root.SetActive(true);
		on.SendMessage("OnClick");
		Assert.Equal(new[] { false, true }, new[] { on.gameObject.activeSelf, off.gameObject.activeSelf });
		off.SendMessage("OnClick");
		Assert.Equal(new[] { true, false }, new[] { on.gameObject.activeSelf, off.gameObject.activeSelf });
	}

	[Fact]
	public void AnticheckSwitchesOffObjectAndChildren()
	{
		GameObject root = Make("Game");
		root.SetActive(false);
		root.AddComponent<Anticheck>();
		GameObject child = Make("Stage", root);
		root.SetActive(true);
		Assert.True(child.activeInHierarchy);
		// The child is active before the step and inactive after it, switched off only through its
		// parent.
		Steps(1);
		Assert.False(root.activeSelf);
		Assert.False(child.activeInHierarchy);
	}
}
