using InControl;

/// <summary>
/// The player's input actions; Ch_Joystick binds their keys and pad buttons.
/// </summary>
public class PlayerActions : PlayerActionSet
{
	public PlayerAction Fire;
	public PlayerAction Attack;
	public PlayerAction Defend;
	public PlayerAction Jump;
	public PlayerAction Left;
	public PlayerAction Right;
	public PlayerAction Up;
	public PlayerAction Down;
	public PlayerAction PAUSE;
	public PlayerAction Roll0;
	public PlayerAction L1;
	public PlayerAction R1;

	/// <summary>
	/// Creates every action without bindings. Each string is the name this set gives the action,
	/// and here it always equals its field's name.
	/// </summary>
	public PlayerActions()
	{
		Fire = CreatePlayerAction("Fire");
		Attack = CreatePlayerAction("Attack");
		Defend = CreatePlayerAction("Defend");
		Jump = CreatePlayerAction("Jump");
		Left = CreatePlayerAction("Left");
		Right = CreatePlayerAction("Right");
		Up = CreatePlayerAction("Up");
		Down = CreatePlayerAction("Down");
		PAUSE = CreatePlayerAction("PAUSE");
		Roll0 = CreatePlayerAction("Roll0");
		L1 = CreatePlayerAction("L1");
		R1 = CreatePlayerAction("R1");
	}
}
