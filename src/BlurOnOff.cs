/*
 * Keeps the blur effect in step with the pause button's PAUSE flag, except while a ProCamera2D
 * cinematic runs, when the blur is left as it was.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

public class BlurOnOff : MonoBehaviour 
{
	private Pause pause0;
	private UnityStandardAssets.ImageEffects.BlurOptimized Blur0;
	public ProCamera2DCinematics Cine;
	void Start () 
	{
		pause0 =GameObject.Find("Pausebutton").GetComponent<Pause>();
		Blur0 = GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
		Blur0.enabled = false;
	}
	
	void FixedUpdate () 
	{
		if(!Cine.IsActive)
		{
			Blur0.enabled = pause0.PAUSE;
		}
	}
}
