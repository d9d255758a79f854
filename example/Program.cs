// The start: builds, in code, the objects of a first screen that the game's scripts look up by
// name, sets them going with the engine stand-in's loop, clicks a shop entry and the STR button as
// the UI camera would, and prints what changed. It does the engine's part and no more.
using System;
using UnityEngine;

static class Program
{
	static GameObject Add(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static void Main()
	{
		Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-example");
		EngineLoop.Reset();

		// A scene is built inactive, its fields set, then switched on, as a scene load would.
		GameObject scene = Add("Scene", null);
		scene.SetActive(false);

		DataManager dm = Add("IORoot", scene.transform, typeof(DataManager), typeof(DataNumber)).GetComponent<DataManager>();
		dm.Helmet = "Helmet0"; dm.Armor = "Armor1"; dm.Boots = "Boot1"; dm.Weapon = "Sword1"; dm.Shield = "Shield1";
		dm.STR = 4; dm.VIT = 3; dm.DEX = 2; dm.HPF = 1f; dm.SPF = 1f; dm.Gold = 1000;

		GameObject uiRoot = Add("UI Root", scene.transform, typeof(UIRoot));
		Add("Pausebutton", uiRoot.transform, typeof(AudioSource), typeof(Pause));
		Add("PAUSEMENU", uiRoot.transform).SetActive(false);
		Add("CurrentCoin", uiRoot.transform, typeof(UILabel), typeof(CurrentCoin));
		GameObject shopCoin = Add("ShopCoin", uiRoot.transform, typeof(UILabel), typeof(CurrentCoin));

		// A shop entry: the BuyButton sits two levels under the UISprite named after the item.
		GameObject entry = Add("Entry", uiRoot.transform);
		GameObject sprite = Add("potion1", entry.transform, typeof(UISprite));
		sprite.GetComponent<UISprite>().spriteName = "potion1";
		GameObject slot = Add("Slot", sprite.transform);
		GameObject buy = Add("BuyButton", slot.transform);
		Add("Label", buy.transform, typeof(UILabel));
		buy.AddComponent<BuyButton>().MCoin = shopCoin;

		// The status page: the STR button under STR, the stat labels it refreshes, and the gold.
		GameObject str = Add("STR", uiRoot.transform, typeof(UILabel), typeof(getstatus));
		GameObject price = Add("Price", uiRoot.transform, typeof(UILabel));
		GameObject strButton = Add("Button", str.transform, typeof(AudioSource));
		StatusButton status = strButton.AddComponent<StatusButton>();
		status.StatusLabel = price;
		status.CurrentCoin = GameObject.Find("CurrentCoin") ?? uiRoot.transform.Find("CurrentCoin").gameObject;
		foreach (string stat in new[] { "HP", "SP", "ATK", "DEF", "CRIT", "PEN" })
			Add(stat, uiRoot.transform, typeof(UILabel), typeof(getstatus));
		Add("money", uiRoot.transform, typeof(UILabel), typeof(StatusLabel));

		scene.SetActive(true);
		EngineLoop.Run(1f);
		Print("before", dm, uiRoot);

		buy.SendMessage("OnClick");
		strButton.SendMessage("OnClick");
		EngineLoop.Step();
		Print("after", dm, uiRoot);
	}

	static void Print(string when, DataManager dm, GameObject uiRoot)
	{
		Func<string, string> label = n => uiRoot.transform.Find(n).GetComponent<UILabel>().text;
		Console.WriteLine(when + ": gold " + dm.Gold + ", potion1 x" + dm.P1N + ", STR " + dm.STR
			+ " | labels: coin " + label("CurrentCoin") + ", money " + label("money") + ", STR " + label("STR")
			+ ", STR price " + label("Price") + ", ATK " + label("ATK") + ", HP " + label("HP")
			+ ", potion1 price " + uiRoot.transform.Find("Entry/potion1/Slot/BuyButton/Label").GetComponent<UILabel>().text);
	}
}
