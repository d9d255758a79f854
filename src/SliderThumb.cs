using UnityEngine;

/// <summary>
/// Lets a controller's horizontal axis move a slider while its thumb is hovered.
/// </summary>
public class SliderThumb : MonoBehaviour {
	UIButtonColor UB;
	UISlider US;
	// Use this for initialization
	void OnEnable () {
		UB = GetComponent<UIButtonColor>();
		US = transform.parent.GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
		if (UB.state == UIButtonColor.State.Hover){
			// A full axis moves the value 0.01 per frame; UISlider keeps it within 0 to 1.
			US.value += Input.GetAxis("Horizontal") * 0.01f;
		}
	}
}
