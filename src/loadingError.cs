using UnityEngine;

public class loadingError : MonoBehaviour {
	public UILabel percentLabel;
	public GameObject RefreshBtn;
	private float Time0;
	// Use this for initialization
	void Start () {
		Time0 = 5;
	}
	
	// Update is called once per frame
	void Update () {
		// Shows retry only after the label has read "0 %" for five seconds.
		if (percentLabel.text.Equals ("0 %")) {
			if (Time0 < 0) {
				RefreshBtn.SetActive(true);
			}else{
				Time0 -= Time.deltaTime;
			}
		}
	}
}
