// Working replacement for InControl: an action is pressed while any of its bindings is down on the
// engine stand-in's keyboard/pad (UnityEngine.Input), and WasPressed/WasReleased hold for the one
// frame of the change. Bindings are read by the enum member's name (Key.L -> "L").
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
	public enum Key
	{
		A, D, E, I, J, K, L, O, Q, S, U, W, Escape
	}

	public enum InputControlType
	{
		Action1, Action2, Action3, Action4,
		DPadUp, DPadDown, DPadLeft, DPadRight,
		LeftStickUp, LeftStickDown, LeftStickLeft, LeftStickRight, LeftStickButton,
		LeftBumper, RightBumper, Command
	}

	public class PlayerActionSet
	{
		protected PlayerAction CreatePlayerAction(string name)
		{
			return new PlayerAction(name);
		}
	}

	public class PlayerAction
	{
		public readonly string Name;
		readonly List<string> bindings = new List<string>();

		public PlayerAction(string name)
		{
			Name = name;
		}

		public void AddDefaultBinding(Key key)
		{
			bindings.Add(key.ToString());
		}

		public void AddDefaultBinding(InputControlType control)
		{
			bindings.Add(control.ToString());
		}

		public bool IsPressed { get { return bindings.Exists(Input.IsDown); } }
		bool WasPressedLastFrame { get { return bindings.Exists(Input.WasDown); } }
		public bool WasPressed { get { return IsPressed && !WasPressedLastFrame; } }
		public bool WasReleased { get { return !IsPressed && WasPressedLastFrame; } }
	}

	public class TouchManager : MonoBehaviour
	{
		public bool controlsEnabled = true;
	}
}
