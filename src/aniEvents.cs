/*
 * Subscribes to the tk2dSpriteAnimator on this object in Start and logs the frame number of every
 * animation event it triggers.
 */
using UnityEngine;

public class aniEvents : MonoBehaviour {

	tk2dSpriteAnimator anim;
	// Use this for initialization
	void Start () {
		anim = this.GetComponent<tk2dSpriteAnimator>();
		anim.AnimationEventTriggered += AnimationEventHandler;
	}

	void AnimationEventHandler (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNum) 
	{
   		Debug.Log (frameNum);
 	}

}
