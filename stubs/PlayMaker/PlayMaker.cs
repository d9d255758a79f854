// Stand-in for PlayMaker (Hutong Games). The state graphs are scene content that is not here:
// events sent are recorded in order, the active state name is plain state, and variables (local
// and global) are made on first use and hold their values.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public string ActiveStateName = "";
		public readonly List<string> SentEvents = new List<string>();

		public void Event(string fsmEventName)
		{
			SentEvents.Add(fsmEventName);
		}
	}

	public class FsmVariables
	{
		public static readonly FsmVariables GlobalVariables = new FsmVariables();

		static FsmVariables()
		{
			EngineLoop.OnReset += () => GlobalVariables.variables.Clear();
		}

		// A list, not a dictionary, so that Instantiate gives a copied machine its own variables.
		readonly List<NamedVariable> variables = new List<NamedVariable>();

		T Get<T>(string name) where T : NamedVariable, new()
		{
			T variable = (T)variables.Find(v => v is T && v.Name == name);
			if (variable == null)
			{
				variable = new T { Name = name };
				variables.Add(variable);
			}
			return variable;
		}

		public FsmBool GetFsmBool(string name) { return Get<FsmBool>(name); }
		public FsmInt GetFsmInt(string name) { return Get<FsmInt>(name); }
		public FsmFloat GetFsmFloat(string name) { return Get<FsmFloat>(name); }
		public FsmGameObject GetFsmGameObject(string name) { return Get<FsmGameObject>(name); }
		public FsmInt FindFsmInt(string name) { return Get<FsmInt>(name); }
	}

	public class NamedVariable { public string Name = ""; }
	public class FsmBool : NamedVariable { public bool Value; }
	public class FsmInt : NamedVariable { public int Value; }
	public class FsmFloat : NamedVariable { public float Value; }
	public class FsmGameObject : NamedVariable { public GameObject Value; }
}

public class PlayMakerFSM : MonoBehaviour
{
	HutongGames.PlayMaker.Fsm fsm = new HutongGames.PlayMaker.Fsm();
	HutongGames.PlayMaker.FsmVariables variables = new HutongGames.PlayMaker.FsmVariables();

	public HutongGames.PlayMaker.Fsm Fsm { get { return fsm; } }
	public HutongGames.PlayMaker.FsmVariables FsmVariables { get { return variables; } }

	/// <summary>Stand-in only: every event sent to this machine (SendEvent and Fsm.Event), in order.</summary>
	public List<string> SentEvents { get { return fsm.SentEvents; } }

	public string ActiveStateName
	{
		get { return fsm.ActiveStateName; }
		set { fsm.ActiveStateName = value; }
	}

	public void SendEvent(string eventName)
	{
		fsm.Event(eventName);
	}
}
