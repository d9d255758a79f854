// Test helpers: each test starts from an empty engine, a fresh data folder and a fixed seed, and
// builds its objects the way a scene holds them (named, nested, built inactive then switched on).
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		EngineLoop.Reset();
		UnityEngine.Random.seed = 1;
	}

	// A named object under parent (or a root), with the given components added in order.
	protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	// A root object with one component, its fields set before it is switched on.
	protected static GameObject UI<T>(string name, Action<T> set = null) where T : Component
	{
		GameObject go = Make(name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		go.SetActive(true);
		return go;
	}

	// The IORoot with a DataManager wearing the starting gear, its stats computed.
	protected static DataManager MakeIORoot(GameObject parent = null)
	{
		DataManager dm = Make("IORoot", parent, typeof(DataManager)).GetComponent<DataManager>();
		dm.Helmet = "Helmet0"; dm.Armor = "Armor1"; dm.Boots = "Boot1"; dm.Weapon = "Sword1"; dm.Shield = "Shield1";
		dm.HPF = 1f; dm.SPF = 1f;
		dm.EqStatus();
		return dm;
	}

	// The hero as Ch_Joystick.Start looks it up: its sign, camera, HUD, start point and weapon.
	protected static Ch_Joystick MakePlayer(GameObject root)
	{
		foreach (string n in new[] { "NoManaSign", "Main Camera", "HUD", "Pos0" }) Make(n, root);
		GameObject p = Make("Player", root, typeof(Ch_Joystick), typeof(PlayMakerFSM), typeof(BoxCollider2D));
		p.tag = "Player";
		Ch_Joystick cj = p.GetComponent<Ch_Joystick>();
		cj.Movementfsm = p.GetComponent<PlayMakerFSM>();
		cj.Avatar = p.transform;
		cj.Weapon = Make("Weapon", p, typeof(WeaponChange), typeof(Xft.XWeaponTrail));
		cj.Weapon.GetComponent<WeaponChange>().Trail = cj.Weapon;
		cj.Weapon.GetComponent<WeaponChange>().enabled = false;
		return cj;
	}
}
