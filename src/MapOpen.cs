/*
 * At start, a map button with Num above DM.MapOpen is dimmed to alpha 0.2 and has its collider
 * turned off. The button whose Num equals MapOpen becomes the starting key-navigation selection,
 * and a UIKeyNavigation is added first if it is missing.
 */
using UnityEngine;

public class MapOpen : MonoBehaviour {
	DataManager DM;
	public int Num;
	Color C;

	void Awake (){
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		C = GetComponent<UISprite>().color;
	}

    void Start()
    {
        

		if(DM.MapOpen < Num){
			C.a = 0.2f;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal,true);
			GetComponent<UISprite>().color = C;
		}
		if(DM.MapOpen == Num){
			if(GetComponent<UIKeyNavigation>() == null )
			{
				gameObject.AddComponent<UIKeyNavigation>();
				gameObject.GetComponent<UIKeyNavigation>().startsSelected = true;
			}
			else
			{
				gameObject.GetComponent<UIKeyNavigation>().startsSelected = true;				
			}
		}


	}

}
