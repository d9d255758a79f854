/*
 * Shows a native rate-us dialog once the DataManager's day count exceeds AskDay, unless the stored
 * didReview value says the player already rated or declined. The dialog text follows DM.lang and
 * falls back to English.
 */
using UnityEngine;
using System;

public class AskReview : MonoBehaviour 
{
	private DataManager DM;
	public int AskDay;
	public int did;
	// Use this for initialization
	void Start () 
	{
		DM = GameObject.Find ("IORoot").GetComponent<DataManager> ();
		// A missing key reads as 0, which is treated the same as "not yet answered".
		if(PlayerPrefs.GetInt("didReview")!= 0)
		{
			did = PlayerPrefs.GetInt("didReview");
			Debug.Log("ask2");
		}
		else
		{
			did = 0;
			Debug.Log("ask2-1");
		}
		if (did == 0 && DM.Day > AskDay)
		{
			Ask();
		}
	}
	void Ask()
	{
		Debug.Log("ask3");
		MobileNativeRateUs rate;
		if(DM.lang.Equals("korean"))
		{
			rate = new MobileNativeRateUs ("재밌게 플레이 하셨나요?", "리뷰를 남겨주시면 감사하겠습니다!", "네", "나중에", "아니오");
		}
		else if(DM.lang.Equals("japanese"))
		{
			rate = new MobileNativeRateUs ("おもしろくプレイしましたか？", "レビューを残していただければ幸いです！", "はい", "後で", "いいえ");
		}
		else
		{
			rate = new MobileNativeRateUs ("Like this game?", "Please rate to support future updates!");
		}
		rate.SetAppleId("YOUR_APPLE_APP_ID");
		rate.SetAndroidAppUrl("https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_NAME");
		rate.OnComplete += OnRatePopUpClose; 
		rate.Start();

	}
	void OnRatePopUpClose(MNDialogResult result) 
	{
		// Rating or declining stores 1, so Start never asks again. Remind stores 0, so the dialog
		// returns on the next Start while Day still exceeds AskDay.
		switch(result)
		{
		case MNDialogResult.RATED:
			did = 1;
			PlayerPrefs.SetInt("didReview",did);
			Debug.Log ("Rate Option picked");
			break;
		case MNDialogResult.REMIND:
			did = 0;
			PlayerPrefs.SetInt("didReview",did);
			Debug.Log ("Remind Option picked");
			break;
		case MNDialogResult.DECLINED:
			did = 1;
			PlayerPrefs.SetInt("didReview",did);
			Debug.Log ("Declined Option picked");
			break;
		}
	}
}
