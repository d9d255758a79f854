/*
 * On click, connects to Google Play Game Services if not already connected, then opens the
 * achievements screen.
 */
using UnityEngine;

public class gamecenteropen : MonoBehaviour {

	void OnClick()
	{
		//	Connect to Google Play Game Services
		if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED) 
		{
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
		}
		SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
	}

}
