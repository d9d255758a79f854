/*
 * A plus button that raises one stat, chosen by its parent's name (STR, VIT or DEX), in exchange
 * for Gold. Refresh recomputes the price UpPoint from the current stat level and shows it on
 * StatusLabel. It runs on start, on enable, on every physics step and around each click. A click
 * buys one point when Gold covers the price, then refreshes the stat row, the money label and each
 * derived stat display found by name.
 */
using UnityEngine;

public class StatusButton : MonoBehaviour {
	DataManager DM;
	GameObject Plusbutton;
	int UpPoint;
	public AudioClip UpgradeSound;
	public AudioClip failSound;
	public GameObject CurrentCoin;
	public GameObject StatusLabel;
	// Use this for initialization
	void Start () {
		Refresh();
	}
	
	void OnClick () {
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		// Refreshing first makes the check use the price for the current stat level.
		Refresh();
		if (DM != null){
			if (transform.parent.name == "STR"){
				if (DM.Gold >= UpPoint){
					DM.STR += 1;
					// EqStatus runs right after the stat changes and before the row's getstatus
					// refresh.
					DM.EqStatus();
					transform.parent.gameObject.GetComponent<getstatus>().Refresh();
	    			// Gold is taken only after the check passed, so this path never drives it
	    			// below zero.
	    			DM.Gold = DM.Gold-UpPoint;
	    			GameObject.Find("money").GetComponent<StatusLabel>().Refresh();
	    			GetComponent<AudioSource>().PlayOneShot(UpgradeSound, 1.0f);
				}else {
	    			GetComponent<AudioSource>().PlayOneShot(failSound, 1.0f);
				}
			}
			if (transform.parent.name == "VIT"){
				if (DM.Gold >= UpPoint){
					DM.VIT += 1;
					DM.EqStatus();
					transform.parent.gameObject.GetComponent<getstatus>().Refresh();
	    			DM.Gold = DM.Gold-UpPoint;
	    			GameObject.Find("money").GetComponent<StatusLabel>().Refresh();
	    			GetComponent<AudioSource>().PlayOneShot(UpgradeSound, 1.0f);
				}else {
	    			GetComponent<AudioSource>().PlayOneShot(failSound, 1.0f);
				}
			}
			if (transform.parent.name == "DEX"){
				if (DM.Gold >= UpPoint){
					DM.DEX += 1;
					DM.EqStatus();
					transform.parent.gameObject.GetComponent<getstatus>().Refresh();
	    			DM.Gold = DM.Gold-UpPoint;
	    			GameObject.Find("money").GetComponent<StatusLabel>().Refresh();
	    			GetComponent<AudioSource>().PlayOneShot(UpgradeSound, 1.0f);
				}else {
	    			GetComponent<AudioSource>().PlayOneShot(failSound, 1.0f);
				}
			}
		}
		// The HP, SP, ATK, DEF, CRIT and PEN rows are refreshed on every click, even a failed one,
		// so each must exist in the scene.
		GameObject.Find("HP").GetComponent<getstatus>().Refresh();
		GameObject.Find("SP").GetComponent<getstatus>().Refresh();
		GameObject.Find("ATK").GetComponent<getstatus>().Refresh();
		GameObject.Find("DEF").GetComponent<getstatus>().Refresh();
		GameObject.Find("CRIT").GetComponent<getstatus>().Refresh();
		GameObject.Find("PEN").GetComponent<getstatus>().Refresh();
		Refresh();
	}
	
	void OnEnable(){
		Refresh();
	}
	
	public void Refresh(){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		if (DM != null){
			if (transform.parent.name == "STR"){
				// The price grows by 15 per level: level 0 costs 100 and level 4 costs 160.
				UpPoint = DM.STR * 15 + 100;
				StatusLabel.GetComponent<UILabel>().text = UpPoint.ToString();
			}
			if (transform.parent.name == "VIT"){
				UpPoint = DM.VIT * 15 + 100;
				StatusLabel.GetComponent<UILabel>().text = UpPoint.ToString();
			}
			if (transform.parent.name == "DEX"){
				UpPoint = DM.DEX * 15 + 100;
				StatusLabel.GetComponent<UILabel>().text = UpPoint.ToString();
			}
			
			if (CurrentCoin != null){
				CurrentCoin.GetComponent<CurrentCoin>().Refresh();
			}
		}
	}
	
	/// <summary>
	/// Running Refresh every physics step keeps the price label in step with stat changes made
	/// elsewhere.
	/// </summary>
	void FixedUpdate () {
		Refresh();
	}
}
