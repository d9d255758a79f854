/*
 * Each time it is enabled, fades the attached UILabel in from alpha 0, adding 0.01 per frame.
 */
using UnityEngine;
using System.Collections;

public class LabelAlpha : MonoBehaviour {
	UILabel UL;
	void OnEnable () 
	{
		UL = GetComponent<UILabel>();
		UL.alpha = 0;

		StartCoroutine(Alpha());		
	}

	IEnumerator Alpha()
	{
		while(UL.alpha<1)
		{
			UL.alpha += 0.01f;
			yield return null;
		}
	}
}
