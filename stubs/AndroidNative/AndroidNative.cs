// Stand-in for the Android native plug-in's sign-in and store services (Google Play connection and
// achievements, the rate-us dialog): nothing is connected or shown; calls are recorded. The rate
// dialog's answer comes only from a test's own call of its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	static SA_Singleton()
	{
		EngineLoop.OnReset += () => instance = null;
	}

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	/// <summary>Disconnected unless a test sets it; Connect does not change it.</summary>
	public static GPConnectionState State;
	/// <summary>Stand-in only: how many times Connect was called.</summary>
	public int ConnectCalls;

	static GooglePlayConnection()
	{
		EngineLoop.OnReset += () => State = GPConnectionState.STATE_DISCONNECTED;
	}

	public void Connect()
	{
		ConnectCalls++;
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	/// <summary>Stand-in only: the ids of every UnlockAchievementById call, in order.</summary>
	public List<string> UnlockedAchievements = new List<string>();
	/// <summary>Stand-in only: how many times the achievements screen was asked for.</summary>
	public int AchievementsUIShown;

	public void UnlockAchievementById(string achievementId)
	{
		UnlockedAchievements.Add(achievementId);
	}

	public void ShowAchievementsUI()
	{
		AchievementsUIShown++;
	}
}

public enum MNDialogResult
{
	RATED,
	REMIND,
	DECLINED
}

public class MobileNativeRateUs
{
	/// <summary>Stand-in only: every dialog whose Start was called, in order.</summary>
	public static readonly List<MobileNativeRateUs> Shown = new List<MobileNativeRateUs>();

	static MobileNativeRateUs()
	{
		EngineLoop.OnReset += () => Shown.Clear();
	}

	public string Title, Message, Yes, Later, No;
	public string AppleId = "", AndroidAppUrl = "";
	/// <summary>The game subscribes; only a test invokes it with the player's answer.</summary>
	public Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message) : this(title, message, "Rate", "Later", "No, thanks")
	{
	}

	public MobileNativeRateUs(string title, string message, string yes, string later, string no)
	{
		Title = title;
		Message = message;
		Yes = yes;
		Later = later;
		No = no;
	}

	public void SetAppleId(string appleId)
	{
		AppleId = appleId;
	}

	public void SetAndroidAppUrl(string url)
	{
		AndroidAppUrl = url;
	}

	public void Start()
	{
		Shown.Add(this);
	}
}
