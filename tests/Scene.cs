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

	// The IORoot with a DataManager wearing the starting gear, its stats computed.
	protected static DataManager MakeIORoot(GameObject parent = null)
	{
		DataManager dm = Make("IORoot", parent, typeof(DataManager)).GetComponent<DataManager>();
		dm.Helmet = "Helmet0"; dm.Armor = "Armor1"; dm.Boots = "Boot1"; dm.Weapon = "Sword1"; dm.Shield = "Shield1";
		dm.HPF = 1f; dm.SPF = 1f;
		dm.EqStatus();
		return dm;
	}
}
