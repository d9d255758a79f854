// Renderer stand-in for 2D Toolkit: nothing is drawn. A sprite keeps the name of the sprite it
// shows (SetSprite) and its colour; an animator holds the event delegate the game assigns.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name = "";
}

public class tk2dSprite : MonoBehaviour
{
	string currentName = "";
	public Color color = Color.white;

	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = currentName }; } }

	public void SetSprite(string spriteName)
	{
		currentName = spriteName;
	}
}

public class tk2dSpriteAnimationClip
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
}
