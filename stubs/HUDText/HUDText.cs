// Replacement for NGUI HUD Text (HUDText, HUDRoot, UIFollowTarget): nothing floats on screen;
// HUDText keeps each text it was given with its colour.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public List<(string text, Color color)> shown = new List<(string text, Color color)>();

	public void Add(string text, Color color, float stayDuration)
	{
		shown.Add((text, color));
	}
}

public class HUDRoot : MonoBehaviour
{
	public static GameObject go;

	void Awake() { go = gameObject; }
}

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
}
