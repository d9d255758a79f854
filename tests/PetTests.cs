/*
 * Pet tests, each built under an inactive root that also holds the data object from MakeIORoot.
 * Pickups register with the hero on a trigger and are claimed with an "up" press, and the panels
 * then show which pets are owned and current. Further tests drive attacking, coin-dropping,
 * healing and following pets through timed runs and check positions, angles and DataManager
 * values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PetTests : SceneTest
{
	GameObject root;
	DataManager dm;
	Ch_Joystick hero;

	void Root()
	{
		root = Make("Scene");
		root.SetActive(false);
		dm = MakeIORoot(root);
	}

	/// <summary>
	/// Activates the root and runs one step so that each component has started before the test
	/// asserts.
	/// </summary>
	void Go()
	{
		root.SetActive(true);
		EngineLoop.Step();
	}

	/// <summary>
	/// Adds a trigger box and a SetPet for pet number n. get decides whether touching it and
	/// pressing up grants the pet.
	/// </summary>
	SetPet Pet(string name, int n, bool get)
	{
		SetPet s = Make(name, root, typeof(BoxCollider2D), typeof(SetPet)).GetComponent<SetPet>();
		s.PetN = n;
		s.isGet = get;
		return s;
	}

	GameObject Panel(string name, Type kind)
	{
		GameObject g = Make(name, root, kind);
		for (int i = 1; i <= 5; i++) Make("Pet" + i, g);
		return g;
	}

	static string Shown(GameObject panel)
	{
		// Builds a five-character string from the children Pet1..Pet5, with "1" for active. For
		// example, "00100" means only Pet3 is shown.
		return string.Concat(Enumerable.Range(1, 5).Select(i => panel.transform.FindChild("Pet" + i).gameObject.activeSelf ? "1" : "0"));
	}

	void Touch(Component pet) { pet.SendMessage("OnTriggerEnter2D", hero.GetComponent<Collider2D>()); }

	/// <summary>
	/// The key is held for one step and released on the next, giving a single press.
	/// </summary>
	void PressUp()
	{
		Input.Press("W");
		EngineLoop.Step();
		Input.Release("W");
		EngineLoop.Step();
	}

	[Fact]
	public void UpAtAPickupUnlocksAndChoosesItAndThePanelsFollow()
	{
		Root();
		hero = MakePlayer(root);
		dm.Pet1 = true;
		dm.PetN = 1;
		GameObject home = Panel("HomePet", typeof(HomePet)), pets = Panel("Pets", typeof(PetOnOff));
		SetPet get = Pet("PetGet", 3, true);
		Go();
		// Pet1 is owned and current. Pets shows it ("10000"), while HomePet shows nothing. After
		// pet 3 is chosen, HomePet shows pet 1 ("10000"), so it lists owned pets other than the
		// current one.
		Assert.Equal(("10000", "00000"), (Shown(pets), Shown(home)));
		Touch(get);
		// Touching the pickup records it on the hero as the pending pet. The up press consumes it,
		// hides it and clears it.
		Assert.Same(get, hero.SetPetAction);
		PressUp();
		Assert.Equal((3, true), (dm.PetN, dm.Pet3));
		Assert.Equal(("00100", "10000"), (Shown(pets), Shown(home)));
		Assert.False(get.gameObject.activeSelf);
		Assert.Null(hero.SetPetAction);
	}

	[Fact]
	public void PendingPetClearsOnLeaveOrDisableAndOwnedPickupHides()
	{
		Root();
		hero = MakePlayer(root);
		dm.Pet2 = true;
		SetPet owned = Pet("Owned", 2, true), a = Pet("A", 4, false), b = Pet("B", 5, false);
		GameObject enemy = Make("Enemy", root, typeof(BoxCollider2D));
		Go();
		// A pickup for a pet already owned (Pet2) hides itself on start.
		Assert.False(owned.gameObject.activeSelf);
		a.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
		Assert.Null(hero.SetPetAction);
		Touch(a);
		Touch(b);
		// Leaving a pickup clears the pending pet only when that pickup is the pending one. Here b
		// was touched last, so exiting a keeps b.
		a.SendMessage("OnTriggerExit2D", hero.GetComponent<Collider2D>());
		Assert.Same(b, hero.SetPetAction);
		b.SendMessage("OnTriggerExit2D", hero.GetComponent<Collider2D>());
		Assert.Null(hero.SetPetAction);
		Touch(a);
		// Disabling the pending pickup also clears the hero's pending pet.
		a.gameObject.SetActive(false);
		Assert.Null(hero.SetPetAction);
		Touch(b);
		PressUp();
		// With isGet false, pet 5 becomes current but is not granted, and the pickup stays active.
		Assert.Equal((5, false, true), (dm.PetN, dm.Pet5, b.gameObject.activeSelf));
	}

	[Theory]
	[InlineData(typeof(Pet2), 45f)]
	[InlineData(typeof(Pet4), 225f)]
	public void FirePetAimsAtEnteringEnemyAndWaitsFiveSeconds(Type kind, float z)
	{
		Root();
		GameObject pet = Make("Pet", root, typeof(BoxCollider2D), kind);
		pet.transform.position = new Vector3(2, 3, 0);
		GameObject fire = Make("Fire", root, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(PetFire));
		fire.SetActive(false);
		PetFire pf = fire.GetComponent<PetFire>();
		pf.Pet = pet.transform;
		pf.ThrowPos = Make("ThrowPos", pet).transform;
		pf.Yoffset = 0.5f;
		pf.MovePower = 100;
		pf.ColTime = 0.5f;
		pf.LifeTime = 1f;
		kind.GetField("Fire").SetValue(pet.GetComponent(kind), fire);
		GameObject enemy = Make("Enemy", root, typeof(BoxCollider2D));
		enemy.transform.position = new Vector3(3, 4, 0);
		Go();
		BoxCollider2D box = pet.GetComponent<BoxCollider2D>();
		// The pet's trigger starts disabled and comes back after 5 s, so it cannot fire at once.
		Assert.False(box.enabled);
		EngineLoop.Run(5.1f);
		Assert.True(box.enabled);
		pet.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
		// An untagged collider does not trigger a shot. Only a collider tagged "Enemy" does.
		Assert.False(fire.activeSelf);
		enemy.tag = "Enemy";
		pet.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
		Assert.True(fire.activeSelf);
		Assert.False(box.enabled);
		// From the pet (2,3) to the enemy (3,4) the aim is 45°. Pet4 fires the opposite way,
		// 45+180 = 225°.
		Assert.Equal(z, fire.transform.eulerAngles.z, 3);
		// The shot starts at the pet's position raised by Yoffset 0.5.
		Assert.Equal(new Vector3(2, 3.5f, 0), fire.transform.position);
		float r = z * Mathf.Deg2Rad;
		Assert.Equal(new Vector2(2 * MathF.Cos(r), 2 * MathF.Sin(r)), fire.GetComponent<Rigidbody2D>().velocity);
		// With ColTime 0.5, the shot's collider is on at 0.4 s and off by 0.6 s. With LifeTime 1,
		// the shot is inactive by 1.1 s.
		EngineLoop.Run(0.4f);
		Assert.True(fire.GetComponent<BoxCollider2D>().enabled);
		EngineLoop.Run(0.2f);
		Assert.Equal((false, true), (fire.GetComponent<BoxCollider2D>().enabled, fire.activeSelf));
		EngineLoop.Run(0.5f);
		Assert.False(fire.activeSelf);
		Assert.False(box.enabled);
		// The pet's trigger stays off until about 5 s after firing, at 5.1 s in total.
		EngineLoop.Run(4f);
		Assert.True(box.enabled);
	}

	[Fact]
	public void CoinPetDropsABurstOfPooledCoinsOnItsTimer()
	{
		Root();
		Pet1 p = Make("Pet1", root, typeof(Pet1)).GetComponent<Pet1>();
		p.transform.position = new Vector3(1, 2, 0);
		p.C1 = EngineLoop.Prefab("Coin");
		p.GenTime = 4.95f;
		int n = UnityEngine.Random.Range(1, 5);
		UnityEngine.Random.seed = 1;
		root.SetActive(true);
		// No pooled coin is active at 0.98 s. By 1.38 s a burst of n coins is active, all at the
		// pet's position (1,2,0).
		EngineLoop.Run(0.98f);
		Assert.DoesNotContain(p.Coin1.ObjectList, c => c.activeSelf);
		EngineLoop.Run(0.4f);
		GameObject[] coins = p.Coin1.ObjectList.Where(c => c.activeSelf).ToArray();
		Assert.Equal(n, coins.Length);
		Assert.All(coins, c => Assert.Equal(new Vector3(1, 2, 0), c.transform.position));
	}

	[Fact]
	public void StaminaAndHealthPetsRestoreTheirShareOnTheirTimer()
	{
		Root();
		Pet3 sp = Make("Pet3", root, typeof(Pet3)).GetComponent<Pet3>();
		Pet5 hp = Make("Pet5", root, typeof(Pet5)).GetComponent<Pet5>();
		GameObject fx = Make("Fx", root);
		fx.SetActive(false);
		sp.Effect = sp.Effect2 = hp.Effect = hp.Effect2 = fx;
		sp.SP = 10;
		hp.HP = 3;
		Go();
		dm.CurrentHP = 100;
		dm.CurrentSP = 20;
		// At 9.8 s nothing has been restored. By 10.1 s Pet5 gives 3% of the default rHP 300,
		// which is 9 HP (100→109), and Pet3 gives 10% of rSP 100, which is 10 SP (20→30).
		EngineLoop.Run(9.8f);
		Assert.Equal((100, 20, false), (dm.CurrentHP, dm.CurrentSP, fx.activeSelf));
		EngineLoop.Run(0.3f);
		Assert.Equal((109, 30, true), (dm.CurrentHP, dm.CurrentSP, fx.activeSelf));
	}

	[Fact]
	public void FollowerClosesFivePercentSnapsFromAfarAndFacesAwayFromHero()
	{
		Root();
		GameObject pos = Make("PetPos", root), pet = Make("Pet", root, typeof(PetFollow));
		pos.transform.position = new Vector3(2, 1, 0);
		Make("Player", root).transform.position = new Vector3(5, 0, 0);
		Go();
		// The pet starts at the origin and moves 5% of the way to PetPos (2,1,0), giving
		// (0.1,0.05,0).
		Assert.Equal(new Vector3(0.1f, 0.05f, 0), pet.transform.position);
		// The player at x 5 is to the pet's right, so the pet turns away from it: z scale -1 and y
		// 180°.
		Assert.Equal((-1f, 180f), (pet.transform.localScale.z, MathF.Round(pet.transform.eulerAngles.y)));
		pos.transform.position = new Vector3(40, 0, 0);
		EngineLoop.Step();
		// A PetPos 40 units away is out of follow range, so the pet snaps onto it instead of
		// closing 5%.
		Assert.Equal(new Vector3(40, 0, 0), pet.transform.position);
		EngineLoop.Step();
		// Now at x 40, the pet has the player on its left and turns back to scale 1 and 0°.
		Assert.Equal((1f, 0f), (pet.transform.localScale.z, MathF.Round(pet.transform.eulerAngles.y)));
	}
}
