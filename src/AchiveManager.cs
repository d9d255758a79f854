/*
 * Watches the shared DataManager every fixed step and unlocks Google Play achievements. There is
 * one achievement per equipment set, unlocked once every piece of that set is owned, and seven
 * more that unlock as MapOpen passes rising thresholds. Before connecting, it waits out a
 * countdown and then opens the Google Play connection. A static flag guards that call, so only the
 * first instance in the process connects. Each achievement has its own instance flag, so its
 * unlock call is sent at most once per instance. Start resets these flags, so a new instance sends
 * the unlocks again for progress already reached.
 */
using UnityEngine;

public class AchiveManager : MonoBehaviour 
{

	/// <summary>
	/// Read every FixedUpdate and fetched from the same GameObject in Start, so this component must
	/// sit beside a DataManager.
	/// </summary>
	DataManager DM ;
	/// <summary>
	/// Per-instance "already sent" flags, one for each achievement checked below; each is set right
	/// after its unlock call so later steps skip that check.
	/// </summary>
	bool armor, boots, helmet, shield;
	bool sword, spear, dagger, mace, axe ;
	bool bs1, bs2, bs3, bs4, bs5, bs6, bs7;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads: the
	/// connect call runs once per process, not once per instance.
	/// </summary>
	static bool IsInitialized = false;
	float localTime;

	// Use this for initialization
	void Start () 
	{
		armor =			false;
		boots = 		false;
		helmet =		false;
		shield =		false;
		sword = 		false;
		spear = 		false;
		dagger = 		false;
		mace =			false;
		axe = 			false;
		bs1 =			false;
		bs2 =			false;
		bs3 =			false;
		bs4 =			false;
		bs5 =			false;
		bs6 =			false;
		bs7 =			false;
		// Countdown before connecting, reduced by 0.05 per FixedUpdate: 5.0 / 0.05 gives about 100
		// fixed steps, about two seconds at Unity's default 0.02 s timestep.
		localTime =		5.0f;
		DM = GetComponent<DataManager>();
	}
	void FixedUpdate () 
	{
		if(!IsInitialized)
		{
			if(localTime>0.0f)
				localTime -= 0.05f;
			else
			{
				SA_Singleton<GooglePlayConnection>.Instance.Connect();
				IsInitialized = true;
			}
		}
		// These checks don't wait for the connection to finish. Each set needs every listed piece,
		// for example all nine armor flags. The checks are independent, so several achievements
		// can unlock in the same step.
		if(!armor && DM.Armor1 && DM.Armor2 && DM.Armor3 && DM.Armor4 && DM.Armor5 && DM.Armor6 && DM.Armor7 && DM.Armor8 && DM.Armor9)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_ARMOR");
			armor = true;
		}
		if(!helmet && DM.Helmet1 && DM.Helmet2 && DM.Helmet3 && DM.Helmet4 && DM.Helmet5 && DM.Helmet6 && DM.Helmet7 && DM.Helmet8 && DM.Helmet9 && DM.Helmet10 && DM.Helmet11)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_HELMET");
			helmet = true;
		}
		if(!boots && DM.Boot1 && DM.Boot2 && DM.Boot3 && DM.Boot4 && DM.Boot5 && DM.Boot6 && DM.Boot7 && DM.Boot8)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BOOTS");
			boots = true;
		}
		if(!shield && DM.Shield1 && DM.Shield2 && DM.Shield3 && DM.Shield4 && DM.Shield5 && DM.Shield6 && DM.Shield7 && DM.Shield8 && DM.Shield9 && DM.Shield10)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_SHIELD");
			shield = true;
		}
		if(!axe && DM.Axe1 && DM.Axe2 && DM.Axe3 && DM.Axe4 && DM.Axe5 && DM.Axe6 && DM.Axe7 && DM.Axe8)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_AXE");
			axe = true;
		}
		if(!dagger && DM.Dagger1 && DM.Dagger2 && DM.Dagger3 && DM.Dagger4 && DM.Dagger5 && DM.Dagger6 && DM.Dagger7 && DM.Dagger8)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_DAGGER");
			dagger = true;
		}
		if(!mace && DM.Mace1 && DM.Mace2 && DM.Mace3 && DM.Mace4 && DM.Mace5 && DM.Mace6 && DM.Mace7 && DM.Mace8)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_MACE");
			mace = true;
		}
		if(!spear && DM.Spear1 && DM.Spear2 && DM.Spear3 && DM.Spear4 && DM.Spear5 && DM.Spear6 && DM.Spear7 && DM.Spear8)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_SPEAR");
			spear = true;
		}
		if(!sword && DM.Sword1 && DM.Sword2 && DM.Sword3 && DM.Sword4 && DM.Sword5 && DM.Sword6 && DM.Sword7 && DM.Sword8)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_SWORD");
			sword = true;
		}
		// Map thresholds are tested separately, so MapOpen jumping from 3 to 9 unlocks the first
		// three in one step.
		if(!bs1 && DM.MapOpen >= 4)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS1");
			bs1 = true;
		}
		if(!bs2 && DM.MapOpen >= 6)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS2");
			bs2 = true;
		}
		if(!bs3 && DM.MapOpen >= 9)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS3");
			bs3 = true;
		}
		if(!bs4 && DM.MapOpen >= 11)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS4");
			bs4 = true;
		}
		if(!bs5 && DM.MapOpen >= 14)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS5");
			bs5 = true;
		}
		if(!bs6 && DM.MapOpen >= 18)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS6");
			bs6 = true;
		}
		if(!bs7 && DM.MapOpen >= 21)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BS7");
			bs7 = true;
		}
	}
}
