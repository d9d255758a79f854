/*
 * Sets the UIGrid's cell width to the parent UIPanel's view height on every enable or Refresh
 * call.
 */
using UnityEngine;

public class GridSize : MonoBehaviour {

	void Start () {
	    
	}

	void OnEnable () {
	    Refresh();
	}

    public void Refresh()
    {
        Vector2 ScreenBounds = transform.parent.GetComponent<UIPanel>().GetViewSize();
        GetComponent<UIGrid>().cellWidth = ScreenBounds.y;
    }

}
