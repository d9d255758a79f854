// Replacement for NGUI's NGUITools: adding a prefab's copy under a parent, finding a component
// on an object or its parents.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates the prefab and puts the copy under parent with the prefab's local layout.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go.GetComponentInParent<T>();
	}
}
