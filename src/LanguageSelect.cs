/*
 * Keeps a set of language toggles in step with DM.lang. Each instance acts only if its GameObject
 * is named EN, KR or JP. A click sets Localization.language and copies it into DM.lang. Refresh
 * runs on enable, on start and on every fixed step; it switches on the toggle whose name matches
 * DM.lang and reapplies that language.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour {

	DataManager DM;

	void OnEnable () 
	{
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		Refresh();
	}

	void Start()
	{
		Refresh();

	}

	void Refresh()
	{
		
		DM = GameObject.Find("IORoot").GetComponent<DataManager>();
		if(DM!=null)
		{
			// An empty DM.lang leaves both Localization and the toggles as they are.
			if(DM.lang == string.Empty){}
			else
			{
				if(DM.lang == "english" )
				{			
					if(gameObject.name == "EN")
					{
						EN();
						gameObject.GetComponent<UIToggle>().value = true;
					}
				}
				if(DM.lang == "korean")
				{
					if(gameObject.name ==  "KR")
					{
						KR();
						gameObject.GetComponent<UIToggle>().value = true;
					}
				}
				if(DM.lang == "japanese")
				{
					if(gameObject.name == "JP")
					{
						JP();
						gameObject.GetComponent<UIToggle>().value = true;
					}
				}			
			}
		}
	}


	void OnClick () 
	{
		if(gameObject.name == "KR")
		{
			KR();
			gameObject.GetComponent<UIToggle>().value = true;
		}
		if(gameObject.name == "EN")
		{		
			EN();
			gameObject.GetComponent<UIToggle>().value = true;
		}
		if(gameObject.name == "JP")
		{
			JP();
			gameObject.GetComponent<UIToggle>().value = true;
		}
	}

	public void KR()
	{
		Localization.language = "korean";
		DM.lang = Localization.language;
	}

	public void EN()
	{
		Localization.language =  "english";
		DM.lang = Localization.language;
	}

	public void JP()
	{
		Localization.language =  "japanese";
		DM.lang = Localization.language;
	}


	void FixedUpdate ()
	{
		Refresh();
	}

}
