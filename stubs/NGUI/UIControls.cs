// Replacement for NGUI's UIPanel, UIScrollView, UIButtonColor, UIButton, UIKeyNavigation,
// UICamera and UIRoot: the state the game's scripts read and set; there is no input or drawing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector2 viewSize;

	public Vector2 GetViewSize() { return viewSize; }
}

public class UIScrollView : MonoBehaviour
{
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover }

	public State state;

	public void SetState(State state, bool instant) { this.state = state; }

	void OnHover(bool isOver) { state = isOver ? State.Hover : State.Normal; }
}

public class UIButton : UIButtonColor
{
}

public class UIKeyNavigation : MonoBehaviour
{
	public bool startsSelected;
	public GameObject onLeft;
	public GameObject onRight;
	public GameObject onUp;
	public GameObject onDown;
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public static ControlScheme currentScheme;
	public static GameObject hoveredObject;

	static UICamera()
	{
		EngineLoop.OnReset += () => { currentScheme = ControlScheme.Mouse; hoveredObject = null; };
	}
}

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 720;
}
