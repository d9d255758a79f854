/*
 * Writes "x N" into this object's UILabel, where N is the DataManager count for the consumable
 * named by the grandparent's UISprite. When S is set, it hides the great-grandparent if that slot
 * shows "blank" or a count of zero. OnEnable calls Refresh, and Refresh is public, so it can also
 * be called directly.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class potionNum : MonoBehaviour {
	private DataManager DM;
	public bool S;
	void OnEnable () {
		Refresh ();
	}
	public void Refresh(){
		DM = GameObject.Find ("IORoot").GetComponent<DataManager> ();
		if (transform.parent.parent.GetComponent<UISprite> ().spriteName != "blank") {
			string s = transform.parent.parent.GetComponent<UISprite> ().spriteName;
			if (s == "potion1"){
				GetComponent<UILabel> ().text = "x " + DM.P1N.ToString ();
			}else if(s == "potion2"){
				GetComponent<UILabel> ().text = "x " + DM.P2N.ToString ();
			}else if(s == "potion3"){
				GetComponent<UILabel> ().text = "x " + DM.P3N.ToString ();
			}else if(s == "potion4"){
				GetComponent<UILabel> ().text = "x " + DM.P4N.ToString ();
			}else if(s == "minibomb"){
				GetComponent<UILabel> ().text = "x " + DM.Bomb1N.ToString ();
			}else if(s == "bomb"){
				GetComponent<UILabel> ().text = "x " + DM.Bomb2N.ToString ();
			}else if(s == "firebomb"){
				GetComponent<UILabel> ().text = "x " + DM.FirBomN.ToString ();
			}else if(s == "icebomb"){
				GetComponent<UILabel> ().text = "x " + DM.IceBomN.ToString ();
			}else if(s == "elecbomb"){
				GetComponent<UILabel> ().text = "x " + DM.EleBomN.ToString ();
			}else if(s == "landbomb"){
				GetComponent<UILabel> ().text = "x " + DM.LanBomN.ToString ();
			}else if(s == "Throw"){
				GetComponent<UILabel> ().text = "x " + DM.ThrowN.ToString ();
			}

			// The count is read back from the label by dropping every non-digit, so "x 12" becomes
			// 12. A minus sign is dropped too, so "x -3" reads as 3. An unlisted sprite name
			// leaves the previous label text in place to be parsed.
			string labelText = GetComponent<UILabel>().text;
			string digits = Regex.Replace(labelText, @"\D", string.Empty);
			int count = int.Parse(digits);
			if(count <= 0 && S){
				transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}else{
			GetComponent<UILabel> ().text = string.Empty;
			if(S){
				transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}
	}
}
