/*
 * Tests for player data: the DataManager stat and fill rules, the one-copy rules across level
 * loads, and the save slots. IO builds the data root inactive, applies the caller's field settings
 * and only then activates and steps it, so the startup code sees those settings. Slot tests click
 * the UI buttons and check the loaded level, the surviving objects and the slot files that ES2
 * reports.
 */
using System;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class PlayerDataTests : SceneTest
{
	/// <summary>
	/// Returns the DataManager after one step, so the stats derived at startup can be asserted
	/// directly.
	/// </summary>
	static DataManager IO(Action<DataManager> set = null)
	{
		GameObject io = Make("IORoot");
		io.SetActive(false);
		DataManager dm = io.AddComponent<DataManager>();
		io.AddComponent<DataNumber>();
		if (set != null) set(dm);
		io.SetActive(true);
		EngineLoop.Step();
		return dm;
	}

	static void Click(GameObject go) { go.SendMessage("OnClick"); EngineLoop.Step(); }

	/// <summary>
	/// Writes an empty file into the persistent data path. Only its existence matters to the slot
	/// checks.
	/// </summary>
	static void Save(string file)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, file), "");
	}

	/// <summary>
	/// Reads the global PlayMaker int "HP", which is what DataManager publishes.
	/// </summary>
	static int HP { get { return FsmVariables.GlobalVariables.GetFsmInt("HP").Value; } }

	[Fact]
	public void GearGivesStatsAndGearChangeKeepsFill()
	{
		DataManager dm = IO(d =>
		{
			d.Helmet = "Helmet2"; d.Armor = "Armor3"; d.Boots = "Boot2"; d.Weapon = "Mace5"; d.Shield = "Shield3";
			d.STR = 10; d.VIT = 5; d.DEX = 10;
		});
		Assert.Equal(new[] { 88, 46, 430, 117, 8, 15, 1, 430 }, new[] { dm.rATK, dm.rDEF, dm.rHP, dm.rSP, dm.rCrit, dm.SDDef, dm.CurrentElement, HP });
		Assert.Equal(6.0, dm.PEN, 4);
		Assert.Equal(4046.0 / 4460, dm.DR, 5);
		// A new game starts with full stamina, as with HP, though no ratio was saved yet.
		Assert.Equal(117, dm.CurrentSP);

		dm.CurrentHP = 215; dm.CurrentSP = 39;
		EngineLoop.Step();
		dm.Armor = "Armor8"; dm.Boots = "Boot6";
		dm.EqStatus();
		// Fill ratios are kept across a gear change. HP 215/430 = 0.5 of the new 530 gives 265. SP
		// 39/117 = 1/3 of 137 is 45.67, kept as 45.
		Assert.Equal(new[] { 530, 137, 265, 45 }, new[] { dm.rHP, dm.rSP, dm.CurrentHP, dm.CurrentSP });
	}

	[Fact]
	public void FixedUpdateClampsAndPublishesHP()
	{
		DataManager dm = IO();
		Assert.Equal(new[] { 300, 100 }, new[] { dm.rHP, dm.rSP });
		dm.CurrentHP = 999; dm.CurrentSP = -5;
		EngineLoop.Step();
		// Values are clamped into 0..max on the next step: 999 becomes rHP 300 and -5 becomes 0.
		// The clamped HP is published.
		Assert.Equal(new[] { 300, 0, 300 }, new[] { dm.CurrentHP, dm.CurrentSP, HP });
		dm.CurrentHP = -5; dm.CurrentSP = 999;
		EngineLoop.Step();
		Assert.Equal(new[] { 0, 100, 0 }, new[] { dm.CurrentHP, dm.CurrentSP, HP });
		Assert.Equal(new[] { 0f, 1f }, new[] { dm.HPF, dm.SPF });
	}

	[Fact]
	public void OnlyFirstCopySurvivesAndDontDestroyOnesOutliveLoads()
	{
		Type[] kinds = { typeof(DataManager), typeof(Dontdestroy), typeof(DestroyClone) };
		Func<GameObject[]> scene = () => kinds.Select(t => Make("IORoot", null, t)).ToArray();
		GameObject[] first = scene(), copy = scene();
		EngineLoop.Step();
		Assert.All(first, g => Assert.True(g != null));
		Assert.All(copy, g => Assert.True(g == null));

		Application.LoadLevel("Stage1");
		EngineLoop.Step();
		GameObject[] again = scene();
		EngineLoop.Step();
		Assert.Equal("Stage1", Application.loadedLevelName);
		// After the load the DataManager and Dontdestroy objects survive, but the DestroyClone one
		// does not.
		Assert.Equal(new[] { true, true, false }, first.Select(g => g != null));
		Assert.All(again, g => Assert.True(g == null));
	}

	[Fact]
	public void AddDayCountsSceneStartsRegenHPRefillsEqallOwnsAll()
	{
		DataManager dm = IO(d => d.Day = 3);
		Make("Stage", null, typeof(AddDay));
		EngineLoop.Step();
		Application.LoadLevel("Stage2");
		EngineLoop.Step();
		Make("Stage", null, typeof(AddDay));
		EngineLoop.Step();
		// Day 3 plus one count for each of the two AddDay starts gives 5.
		Assert.Equal(5, dm.Day);

		dm.CurrentHP = 30;
		EngineLoop.Step();
		UI<RegenHP>("Regen");
		Assert.Equal(300, dm.CurrentHP);
		Assert.Equal(1f, dm.HPF);

		Click(UI<Eqall>("EqAll"));
		// Gear flags are bool fields whose names end in a digit, excluding the Pet flags. EqAll
		// sets 79 of them and leaves the pets alone.
		var gear = typeof(DataManager).GetFields().Where(f => f.FieldType == typeof(bool) && char.IsDigit(f.Name[^1]) && !f.Name.StartsWith("Pet"));
		Assert.Equal(79, gear.Count(f => (bool)f.GetValue(dm)));
		Assert.False(dm.Pet1);
	}

	[Theory]
	[InlineData(false, 2, 3, 1)]
	[InlineData(true, 3, 2, 1)]
	public void SlotButtonsStepSlotsResetAndRemember(bool left, int a, int b, int c)
	{
		DataNumber dn = IO().GetComponent<DataNumber>();
		Assert.Equal(1, dn.CurrentDataNumber);
		// Right steps 1→2→3→1 and left steps 1→3→2→1. Each click destroys the data object and
		// loads "Title", and the next IO picks up the new slot.
		foreach (int want in new[] { a, b, c })
		{
			DataManager dm = dn.GetComponent<DataManager>();
			GameObject next = UI<SetDataNum>("Next", s => s.Left = left);
			EngineLoop.Step();
			Click(next);
			Assert.True(dm == null);
			Assert.Equal("Title", Application.loadedLevelName);
			// EngineLoop.Reset runs after the first change only, and the later slots are still
			// read back, so the slot number outlasts the reset.
			if (want == a) EngineLoop.Reset();
			dn = IO().GetComponent<DataNumber>();
			Assert.True(dn != null);
			Assert.Equal(want, dn.CurrentDataNumber);
		}
	}

	[Fact]
	public void DataNumOnOffShowsOnlyCurrentSlot()
	{
		PlayerPrefs.SetInt("DataNumber", 2);
		IO();
		GameObject[] slots = new[] { 1, 2, 3 }.Select(n => UI<DataNumOnOff>("Slot" + n, d => d.Num = n)).ToArray();
		EngineLoop.Step();
		Assert.Equal(new[] { false, true, false }, slots.Select(g => g.activeSelf));
	}

	[Fact]
	public void FileExistCheckShowsBySlotFile()
	{
		Save("myFile2.txt");
		GameObject root = Make("Slots");
		root.SetActive(false);
		for (int n = 1; n <= 4; n++)
			foreach (bool on in new[] { true, false })
			{
				FileExistCheck f = Make("Check", root, typeof(FileExistCheck)).GetComponent<FileExistCheck>();
				f.Num = n; f.ExistOn = on;
			}
		root.SetActive(true);
		// Pairs for slots 1-4, as (ExistOn, not ExistOn): slot 1 has no file → 01, slot 2 has
		// myFile2.txt → 10, slot 3 → 01, slot 4 → 11, so slot 4 shows either way.
		Assert.Equal("01100111", string.Concat(root.GetComponentsInChildren<FileExistCheck>(true).Select(f => f.gameObject.activeSelf ? 1 : 0)));
	}

	[Theory]
	[InlineData(1, "myFile.txt")]
	[InlineData(2, "myFile2.txt")]
	[InlineData(3, "myFile3.txt")]
	public void DataResetDeletesCurrentSlotFileElseNothing(int slot, string file)
	{
		string[] files = { "myFile.txt", "myFile2.txt", "myFile3.txt" };
		foreach (string f in files) Save(f);
		PlayerPrefs.SetInt("DataNumber", slot);
		for (int i = 0; i < 2; i++)
		{
			DataManager dm = IO();
			GameObject del = UI<DataReset>("Delete");
			EngineLoop.Step();
			Click(del);
			// Only the current slot's file goes. The second round finds it gone, deletes nothing
			// and keeps the data object.
			Assert.Equal(files.Where(f => f != file), files.Where(ES2.Exists));
			Assert.Equal(i == 1, dm != null);
		}
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
