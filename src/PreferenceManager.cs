/*
 * Keeps the player's progress, currencies, gun stats, tutorial flags and settings in Unity
 * PlayerPrefs, one key per value, through static get/set pairs. Each getter passes a default to
 * PlayerPrefs, so a fresh install reads base values without any setup step. The upgrade, increment
 * and Update methods read through the matching getter, add a delta and write back through the
 * setter. Per-gun stats add the gun index to the key and take their defaults and caps from
 * STATCONSTANTS arrays. Experience runs through addXP and getCurrentLevelDetail, which take level
 * limits from XP_LEVELS and then from a formula that builds on a stored previous limit.
 */
using System;
using UnityEngine;

public class PreferenceManager
{
	/// <summary>
	/// XP needed to leave each level: entry level-1 is the limit for that level, so level 1 needs
	/// 16. The last entry, 64872, is the limit for level 99. Higher levels get their limits from
	/// getCurrentLevelDetail's formula.
	/// </summary>
	private static int[] XP_LEVELS = {16,40,50,72,108,144,216,288,360,432,504,648,792,936,1080,1224,1368,1512,1656,1800,1944,2088,2376,2664,2952,3240,3528,
	3816,4104,4392,4680,4968,5256,5832,6408,6984,7560,8136,8712,9288,9864,10440,11016,11592,12168,12744,13320,13896,14472,15048,15624,16488,17352,18216,19080,19944,20808,
	21672,22536,23400,24264,25128,25992,26856,27720,28584,29448,30312,31176,32040,32904,33768,34920,36072,37224,38376,39528,40680,41832,42984,44136,45288,46440,47592,48744,49896,51048,52200,53352,
	54504,55656,56808,57960,59112,60264,61416,62568,63720,64872};

	public const int RATE_US_COINS = 30;
	private const string K_XP = "experience";
	/// <summary>
	/// Stores the limit of the most recent level beyond the table. It is absent, and reads as -1,
	/// until getCurrentLevelDetail first runs at level 100.
	/// </summary>
	private const string K_XP_Prev_Max = "experiencePrevAfter99";
	private const string K_XP_LEVEL = "experienceLEVEL";
	private const string K_Level = "Level";
	private const string K_Hunts = "Hunts";
	private const string K_Random_Level = "RandomLevel";
	private const string K_Special_Level = "SpecialLevel";
	private const string K_AirGunRate1 = "AirGunRate1";
	private const string K_AirGunRate2 = "AirGunRate2";
	private const string K_AirGunRate3 = "AirGunRate3";
	private const string K_AirGunRate4 = "AirGunRate4";
	private const string K_AirGunRate5 = "AirGunRate5";
	private const string K_AirGunCapacity = "AirGunCapacity";
	private const string K_AirGunReloadTime = "AirGunReloadTime";
	private const string K_AirGunZoom = "AirGunZoom";
	private const string K_AirGunStability = "AirGunStability";
	private const string K_AirGunDamage = "AirGunDamage";
	private const string K_AirGunCapacityLevel = "AirGunCapacityLevel";
	private const string K_AirGunZoomLevel = "AirGunZoomLevel";
	private const string K_AirGunStabilityLevel = "AirGunStabilityLevel";
	private const string K_AirGunDamageLevel = "AirGunDamageLevel";
	private const string K_GrenadeGunRate = "GrenadeGunRate";
	private const string K_GrenadeGunAttack = "GrenadeGunAttack";
	private const string K_HeadShot = "HeadShot";
	private const string K_KillShots = "KillShots";
	private const string K_DistanceShot = "DistanceShot";
	private const string K_UnTouchable = "Untouchable";
	private const string K_MinesLevel = "MinesLevel";
	private const string K_Atillary = "AtillaryLevel";
	private const string K_AirStrike = "AirStrikeLevel";
	private const string K_Invisiability = "InvisiabilityLevel";
	private const string K_PlayerCash = "PlayerCash";
	private const string K_PlayerCoins = "PlayerCoins";
	private const string K_PlayerHealth = "PlayerHealth";
	private const string K_PlayerPower = "PlayerPower";
	private const string K_SelectedGun="SelectedGun";
	private const string K_GunLockStatus="GunLocked";
	private const string K_GunUpGrading="GunUpgrading";
	private const string K_GameTutorial="GameTutorial";
	private const string K_Level3Tutorial="Level3Tutorial";
	private const string K_Level5Tutorial="Level5Tutorial";
	private const string K_StoreTutorial="StoreTutorial";
	/// <summary>
	/// The public key constants and Has_Rated_Us are used directly as PlayerPrefs keys by the
	/// boolean properties further down.
	/// </summary>
	public const string Has_LogIn="Has_LogIn";

	public const string ADS_REMOVED="Ads_Removed";

	public static string Has_Rated_Us = "Has_Rated_Us";

	public const int BASE_AIR_GUN_ATTACK_1 = 5;
	public const int BASE_AIR_GUN_ATTACK_2 = 7;
	public const int BASE_AIR_GUN_ATTACK_3 = 10;
	public const int BASE_AIR_GUN_ATTACK_4 = 14;

	/// <summary>
	/// These serve as first-read defaults for the matching AirGunRateN keys, so an untouched slot 3
	/// reads 200.
	/// </summary>
	public const int BASE_AIR_GUN_RATE_1 = 70;
	public const int BASE_AIR_GUN_RATE_2 = 120;
	public const int BASE_AIR_GUN_RATE_3 = 200;
	public const int BASE_AIR_GUN_RATE_4 = 300;
	public const int BASE_AIR_GUN_RATE_5 = 450;

	public const int BASE_AIR_GUN_CAPACITY_1 = 40;
	public const int BASE_AIR_GUN_CAPACITY_2 = 55;
	public const int BASE_AIR_GUN_CAPACITY_3 = 75;
	public const int BASE_AIR_GUN_CAPACITY_4 = 100;
	public const int BASE_AIR_GUN_CAPACITY_5 = 130;

	public const float BASE_AIR_GUN_RELOAD_TIME_1 = 5.0f;
	public const float BASE_AIR_GUN_RELOAD_TIME_2 = 4.5f;
	public const float BASE_AIR_GUN_RELOAD_TIME_3 = 4.0f;
	public const float BASE_AIR_GUN_RELOAD_TIME_4 = 3.5f;
	public const float BASE_AIR_GUN_RELOAD_TIME_5 = 3.0f;
	
	public const float STEP_RELOAD_UPDATE = 0.1f;
	
	public const int BASE_GRENADE_GUN_ATTACK = 40;
	public const int BASE_GRENADE_GUN_RATE = 10;
	
	public const int BASE_CASH = 1200;
	public const int BASE_COINS = 24;
	public const int BASE_HEALTH = 100;
	public const int BASE_POWER = 100;
	
	public const int BASE_InvisiabilityLevel = 1;
	public const int BASE_AirStrikeLevel = 1;
	public const int BASE_AtillaryLevel = 1;
	public const int BASE_MinesLevel = 1;
	
	
	public const int BASE_HeadShot = 0;
	public const int BASE_KillShot = 0;
	public const int BASE_DistanceShot = 0;	
	public const int BASE_Untouchable  = 0;
	
	private const string SOUND = "sound";
	private const string MUSIC = "music";
	private const string NOTIFICATION = "NOTIFICATION";
	private const string GAME_CLOSE_TIME = "gameclosetime";
	private const string Fuel_VALUE_TAG = "adrenalineValue";

	public static void setLevelNumber(int pLevelNumber)
	{
		PlayerPrefs.SetInt(K_Level, pLevelNumber);
	}
	
	public static int getLevelNumber()
	{
		// Levels count from 1. A missing key reads as level 1, not 0.
		return PlayerPrefs.GetInt(K_Level, 1);
	}
	
	
	
	public static void setHuntsNumber(int pHuntsNumber)
	{
		PlayerPrefs.SetInt(K_Hunts, pHuntsNumber);
	}
	
	public static int getHuntsNumber()
	{
		return PlayerPrefs.GetInt(K_Hunts, 1);
	}

	public static void setRandomLevelNumber(int pRandomLevelNumber)
	{
		PlayerPrefs.SetInt(K_Random_Level, pRandomLevelNumber);
	}
	
	public static int getRandomLevelNumber()
	{
		return PlayerPrefs.GetInt(K_Random_Level, 1);
	}
	
	public static void setSpecialLevelNumber(int pSpecialLevelNumber)
	{
		PlayerPrefs.SetInt(K_Special_Level, pSpecialLevelNumber);
	}
	
	public static int getSpecialLevelNumber()
	{
		return PlayerPrefs.GetInt(K_Special_Level, 1);
	}

	/// <summary>
	/// The caller's string is used as the key as given. Passing "AirGunRate2" therefore shares
	/// storage with getAirGunRate2, but the fallback differs: this getter returns
	/// BASE_AIR_GUN_RATE_1 (70) for any missing key, while getAirGunRate2 returns 120.
	/// </summary>
	public static void setAirGunRate(string gunRateName,int pLevel)
	{
		PlayerPrefs.SetInt(gunRateName, pLevel);
	}
	
	public static int getAirGunRate(string gunRateName )
	{
		return PlayerPrefs.GetInt(gunRateName, BASE_AIR_GUN_RATE_1);
	}
	
	/// <summary>
	/// This is an instance method, unlike its neighbours, so calling it needs a PreferenceManager
	/// object even though it only touches static storage.
	/// </summary>
	public void upgradeAirGunRate(string gunRateName,int pRate)
	{
		setAirGunRate(gunRateName, getAirGunRate(gunRateName) + pRate);
	}
	
	public static void setAirGunRate1(int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunRate1, pLevel);
	}
	
	public static int getAirGunRate1()
	{
		return PlayerPrefs.GetInt(K_AirGunRate1, BASE_AIR_GUN_RATE_1);
	}
	
	/// <summary>
	/// The delta is added with no cap, and a negative pRate lowers the rate.
	/// </summary>
	public static void upgradeAirGunRate1(int pRate)
	{
		setAirGunRate(K_AirGunRate1, getAirGunRate1() + pRate);
	}
	
	public static void setAirGunRate2(int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunRate2, pLevel);
	}
	
	public static int getAirGunRate2()
	{
		return PlayerPrefs.GetInt(K_AirGunRate2, BASE_AIR_GUN_RATE_2);
	}
	
	public static void upgradeAirGunRate2(int pRate)
	{
		setAirGunRate(K_AirGunRate2, getAirGunRate2() + pRate);
	}
	
	public static void setAirGunRate3(int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunRate3, pLevel);
	}
	
	public static int getAirGunRate3()
	{
		return PlayerPrefs.GetInt(K_AirGunRate3, BASE_AIR_GUN_RATE_3);
	}
	
	public static void upgradeAirGunRate3(int pRate)
	{
		setAirGunRate(K_AirGunRate3, getAirGunRate3() + pRate);
	}
	
	public static void setAirGunRate4(int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunRate4, pLevel);
	}
	
	public static int getAirGunRate4()
	{
		return PlayerPrefs.GetInt(K_AirGunRate4, BASE_AIR_GUN_RATE_4);
	}
	
	public static void upgradeAirGunRate4(int pRate)
	{
		setAirGunRate(K_AirGunRate4, getAirGunRate4() + pRate);
	}
	
	public static void setAirGunRate5(int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunRate5, pLevel);
	}
	
	public static int getAirGunRate5()
	{
		return PlayerPrefs.GetInt(K_AirGunRate5, BASE_AIR_GUN_RATE_5);
	}
	
	public static void upgradeAirGunRate5(int pRate)
	{
		setAirGunRate(K_AirGunRate5, getAirGunRate5() + pRate);
	}	
	
	/// <summary>
	/// The index is appended to the key, so gun 2's capacity lives under "AirGunCapacity2".
	/// </summary>
	public static void setAirGunCapacity(int index,int pCapacity)
	{
		PlayerPrefs.SetInt(K_AirGunCapacity + index.ToString(), pCapacity);
	}
	
	public static int getAirGunCapacity(int index)
	{
		// The default comes from STATCONSTANTS.GunMinCapacity[index], so index must be valid for
		// that array even on reads.
		return PlayerPrefs.GetInt(K_AirGunCapacity + index.ToString(), STATCONSTANTS.GunMinCapacity[index]);
	}
	public static void upgradeAirGunCapacity(int index,int pCapacity)
	{
		// The upgrade is applied only when the new total stays strictly below the cap; otherwise
		// nothing changes, and the value is not clamped. Example: current 90, step 10, max 100
		// gives 100, which is not below 100, so 90 stays stored.
		if (getAirGunCapacity(index) + pCapacity < STATCONSTANTS.GunMaxCapacity[index])
			setAirGunCapacity(index, getAirGunCapacity(index) + pCapacity);
	}

	public static void setAirGunCapacityLevel(int index, int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunCapacityLevel + index.ToString(), pLevel);
	}
	
	public static int getAirGunCapacityLevel(int index)
	{
		return PlayerPrefs.GetInt(K_AirGunCapacityLevel + index.ToString(), 0);
	}
	public static void upgradeAirGunCapacityLevel(int index,int pLevel)
	{
		// The check runs on the value before the add. From 9, adding 1 stores 10, and once the
		// level is 10 or above calls do nothing. A pLevel of 3 at level 9 would store 12.
		if(getAirGunCapacityLevel(index)<=9)
			setAirGunCapacityLevel(index, getAirGunCapacityLevel(index) + pLevel);
	}
		
	public static void setAirGunZoom(int index,float pZoom)
	{
		PlayerPrefs.SetFloat(K_AirGunZoom + index.ToString(), pZoom);
	}
	
	public static float getAirGunZoom(int index)
	{
		return PlayerPrefs.GetFloat(K_AirGunZoom + index.ToString(), STATCONSTANTS.GunMinZoom[index]);
	}
	public static void upgradeAirGunZoom(int index,float pZoom)
	{
		// Works like the capacity upgrade: applied only if the sum stays strictly below
		// GunMaxZoom[index], and left unchanged otherwise.
		if (getAirGunZoom(index) + pZoom < STATCONSTANTS.GunMaxZoom[index])
			setAirGunZoom(index, getAirGunZoom(index) + pZoom);
	}
	
	public static void setAirGunZoomLevel(int index, int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunZoomLevel + index.ToString(), pLevel);
	}
	
	public static int getAirGunZoomLevel(int index)
	{
		return PlayerPrefs.GetInt(K_AirGunZoomLevel + index.ToString(), 0);
	}
	public static void upgradeAirGunZoomLevel(int index, int pLevel)
	{
		// Works like the capacity-level upgrade: it applies while the stored level is 9 or less.
		if(getAirGunZoomLevel(index)<=9)
			setAirGunZoomLevel(index, getAirGunZoomLevel(index) + pLevel);
	}
	
	
	public static void setAirGunStability(int index,float pStability)
	{
		PlayerPrefs.SetFloat(K_AirGunStability + index.ToString(), pStability);
	}
	
	public static float getAirGunStability(int index)
	{
		return PlayerPrefs.GetFloat(K_AirGunStability + index.ToString(), STATCONSTANTS.GunMinStability[index]);
	}
	public static void upgradeAirGunStability(int index,float pStability)
	{
		// Applied only when the sum stays strictly below GunMaxStability[index]. An upgrade that
		// would reach or pass the cap is dropped entirely.
		if (getAirGunStability(index) + pStability < STATCONSTANTS.GunMaxStability[index])
			setAirGunStability(index, getAirGunStability(index) + pStability);
	}
	
	public static void setAirGunStabilityLevel(int index, int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunStabilityLevel + index.ToString(), pLevel);
	}
	
	public static int getAirGunStabilityLevel(int index)
	{
		return PlayerPrefs.GetInt(K_AirGunStabilityLevel + index.ToString(), 0);
	}
	public static void upgradeAirGunStabilityLevel(int index,int pLevel)
	{
		if(getAirGunStabilityLevel(index)<=9)
			setAirGunStabilityLevel(index, getAirGunStabilityLevel(index) + pLevel);
	}
	
	public static void setAirGunDamage(int index,float pDamage)
	{
		PlayerPrefs.SetFloat(K_AirGunDamage + index.ToString(), pDamage);
	}
	
	public static float getAirGunDamage(int index)
	{
		return PlayerPrefs.GetFloat(K_AirGunDamage + index.ToString(), STATCONSTANTS.GunMinDamage[index]);
	}
	/// <summary>
	/// pDamage is an int added to the stored float. The same strictly-below-cap rule against
	/// GunMaxDamage[index] decides whether anything is written.
	/// </summary>
	public static void upgradeAirGunDamage(int index,int pDamage)
	{
		if (getAirGunDamage(index) + pDamage < STATCONSTANTS.GunMaxDamage[index]) {
            Debug.Log("Upgrading++++++++");
			setAirGunDamage(index, getAirGunDamage(index) + pDamage);
        }
	}
	
	public static void setAirGunDamageLevel(int index, int pLevel)
	{
		PlayerPrefs.SetInt(K_AirGunDamageLevel + index.ToString(), pLevel);
	}
	
	public static int getAirGunDamageLevel(int index)
	{
		return PlayerPrefs.GetInt(K_AirGunDamageLevel + index.ToString(), 0);
	}
	public static void upgradeAirGunDamageLevel(int index,int pLevel)
	{
		if(getAirGunDamageLevel(index)<=9)
			setAirGunDamageLevel(index, getAirGunDamageLevel(index) + pLevel);
	}

	/// <summary>
	/// The flag is stored as given, but the getter treats only exactly 1 as true, so storing 2
	/// reads back as false.
	/// </summary>
	public static void setGunUpgrading(int index,int Flag)
	{
		PlayerPrefs.SetInt(K_GunUpGrading+index.ToString(), Flag);
	}

	public static bool getGunUpgrading(int index)
	{
		return PlayerPrefs.GetInt(K_GunUpGrading+index.ToString(),0) == 1;
	}

	
	public static void setGrenadeGunRate(int pLevel)
	{
		PlayerPrefs.SetInt(K_GrenadeGunRate, pLevel);
	}
	
	public static int getGrenadeGunRate()
	{
		return PlayerPrefs.GetInt(K_GrenadeGunRate, BASE_GRENADE_GUN_RATE);
	}
	
	/// <summary>
	/// This is also an instance method, and its increment has no upper bound.
	/// </summary>
	public void upgradeGrenadeGunRate(int pRate)
	{
		setGrenadeGunRate(getGrenadeGunRate() + pRate);
	}
	
	
	public static void setAirGunAttack(string GunName, int pAirGunAttack)
	{
		PlayerPrefs.SetInt(GunName, pAirGunAttack);
	}
	
	public static void upgradeAirGunAttack(string GunName,int pAttack)
	{
		setAirGunAttack(GunName, getAirGunAttack(GunName) + pAttack);
	}
	
	public static int getAirGunAttack(string GunName)
	{
		// The fallback is BASE_AIR_GUN_ATTACK_1 (5) whatever GunName is passed.
		return PlayerPrefs.GetInt(GunName, BASE_AIR_GUN_ATTACK_1);
	}
	
	public static void setSelectedGun(int gunId)
	{
		PlayerPrefs.SetInt(K_SelectedGun, gunId);
	}
	
	public static int getSelectedGun()
	{
		// Gun 1 is the default selection, which matches gun 1 always reporting unlocked.
		return PlayerPrefs.GetInt(K_SelectedGun, 1);
	}
	
	/*
	The first gun will be always available
	and is indirectly set to be unlocked.
	*/
	public static bool getIsGunUnLocked(int gunId)
	{
		// The First gun is always available
		if(gunId==1) return true;
		// The key is "GunLocked" plus the id, and a stored 1 means unlocked. Gun 1 returns before
		// storage is read, so setIsGunUnLocked(1, false) never changes its result.
		return PlayerPrefs.GetInt(K_GunLockStatus + gunId, 0) == 1;
	}
	
	public static void setIsGunUnLocked(int gunId, bool flag)
	{
		PlayerPrefs.SetInt(K_GunLockStatus + gunId, flag==true?1:0);
	}
	
	public static void setMinesLevel(int pMinesLevel)
	{
		PlayerPrefs.SetInt(K_MinesLevel, pMinesLevel);
	}
	
	public static void upgradeMinesLevel(int pLevel)
	{
		// The mines, artillery, invisibility and air strike levels all start at 1 and grow by the
		// delta with no cap.
		setMinesLevel(getMinesLevel() + pLevel);
	}
	
	public static int getMinesLevel()
	{
		return PlayerPrefs.GetInt(K_MinesLevel, BASE_MinesLevel);
	}
	
	public static void setAtillaryLevel(int pAtillaryLevel)
	{
		PlayerPrefs.SetInt(K_Atillary, pAtillaryLevel);
	}
	
	public static void upgradeAtillaryLevel(int pLevel)
	{
		setAtillaryLevel(getAtillaryLevel() + pLevel);
	}
	
	public static int getAtillaryLevel()
	{
		return PlayerPrefs.GetInt(K_Atillary, BASE_AtillaryLevel);
	}
	
	public static void setInvisiabilityLevel(int pInvisiabilityLevel)
	{
		PlayerPrefs.SetInt(K_Invisiability, pInvisiabilityLevel);
	}
	
	public static void upgradeInvisiabilityLevel(int pLevel)
	{
		setInvisiabilityLevel(getInvisiabilityLevel() + pLevel);
	}
	
	public static int getInvisiabilityLevel()
	{
		return PlayerPrefs.GetInt(K_Invisiability, BASE_InvisiabilityLevel);
	}
	

	public static void setAirStrikeLevel(int pAirStrikeLevel)
	{
		PlayerPrefs.SetInt(K_AirStrike, pAirStrikeLevel);
	}
	
	public static void upgradeAirStrikeLevel(int pLevel)
	{
		setAirStrikeLevel(getAirStrikeLevel() + pLevel);
	}
	
	public static int getAirStrikeLevel()
	{
		return PlayerPrefs.GetInt(K_AirStrike, BASE_AirStrikeLevel);
	}

	public static void setPlayerCash(int pCash)
	{
		PlayerPrefs.SetInt(K_PlayerCash, pCash);
	}
	
	public static int getPlayerCash()
	{
		return PlayerPrefs.GetInt(K_PlayerCash, BASE_CASH);
	}
	
	public static void decrementPlayerCash(int decrementBy)
	{
		// No floor is applied: taking 1500 from the base 1200 stores -300. Callers must check the
		// balance first.
		setPlayerCash(getPlayerCash() - decrementBy);
	}
	
	public static void incrementPlayerCash(int incrementBy)
	{
		setPlayerCash(getPlayerCash() + incrementBy);
	}
	
	public static void setPlayerCoins(int pCoins)
	{
		PlayerPrefs.SetInt(K_PlayerCoins, pCoins);
	}
	
	public static int getPlayerCoins()
	{
		return PlayerPrefs.GetInt(K_PlayerCoins, BASE_COINS);
	}
	
	public static void decrementPlayerCoins(int decrementBy)
	{
		// Coins follow the same rule: they start at BASE_COINS (24) and can go negative.
		setPlayerCoins(getPlayerCoins() - decrementBy);
	}
	
	public static void incrementPlayerCoins(int incrementBy)
	{
		setPlayerCoins(getPlayerCoins() + incrementBy);
	}	

		
	public static void setPlayerHealth(int pHealth)
	{
		PlayerPrefs.SetInt(K_PlayerHealth, pHealth);
	}
	
	public static int getPlayeHealth()
	{
		return PlayerPrefs.GetInt(K_PlayerHealth, BASE_HEALTH);
	}
	
	public static void UpdatePlayerHealth(int pHealth)
	{
		// pHealth is a signed delta added to the stored health, with no clamp to BASE_HEALTH or to
		// zero.
		setPlayerHealth(getPlayeHealth() + pHealth);
	}

	
	
	public static void setPlayerPower(int pPower)
	{
		PlayerPrefs.SetInt(K_PlayerPower, pPower);
	}
	
	public static int getPlayePower()
	{
		return PlayerPrefs.GetInt(K_PlayerPower, BASE_POWER);
	}
	
	public static void UpdatePlayerPower(int pPower)
	{
		// Like health, power takes a signed delta and is not clamped.
		setPlayerPower(getPlayePower() + pPower);
	}
	
	
	public static bool getGameTutorialShowin()
	{
		// A tutorial flag reads false until its setter writes 1. No method here sets it back to 0.
		return PlayerPrefs.GetInt(K_GameTutorial,0) == 1;
	}
	public static void setGameTutorialShown()
	{
		PlayerPrefs.SetInt(K_GameTutorial, 1);
	}

	public static bool getLevel3TutorialShowin()
	{
		return PlayerPrefs.GetInt(K_Level3Tutorial,0) == 1;
	}
	public static void setLevel3TutorialShown()
	{
		PlayerPrefs.SetInt(K_Level3Tutorial, 1);
	}
	public static bool getLevel5TutorialShowin()
	{
		return PlayerPrefs.GetInt(K_Level5Tutorial,0) == 1;
	}
	public static void setLevel5TutorialShown()
	{
		PlayerPrefs.SetInt(K_Level5Tutorial, 1);
	}

	public static bool getStoreTutorialShown()

	{
		return true;
	}
	public static void setStoreTutorialShowin()
	{
		PlayerPrefs.SetInt(K_StoreTutorial, 1);
	}

	public static bool HasRatedUs
	{
		set
		{
			PlayerPrefs.SetInt(Has_Rated_Us, 1);
		}
		get
		{
			// A missing key reads as 0, so the property is false on a fresh install.
			return PlayerPrefs.GetInt (Has_Rated_Us, 0) == 1;
		}
	}

	public static bool HasLogIn
	{
		set
		{
			PlayerPrefs.SetInt(Has_LogIn, 1);
		}
		get
		{
			return PlayerPrefs.GetInt (Has_LogIn, 0) == 1;
		}
	}
	
	public static bool AdsRemoved
	{
		set
		{
			PlayerPrefs.SetInt(ADS_REMOVED, 1);
		}
		get
		{
			return PlayerPrefs.GetInt (ADS_REMOVED, 0) == 1;
		}
	} 

	/// <summary>
	/// This is a snapshot of progress, not a live view. xp is the experience earned within the
	/// current level, and xpLimit is the amount needed to leave that level.
	/// </summary>
	public struct XP_DETAILS
	{
		public int xp;
		public int xpLimit;
		public int level;
	}
	
	public static bool getSoundStatus()
	{
		// Sound, music and notifications all default to on (1), and only an explicit stored 0
		// turns them off.
		return PlayerPrefs.GetInt(SOUND, 1) == 1;
	}
	
	public static void setSoundStatus(bool flag)
	{
		PlayerPrefs.SetInt(SOUND, flag==true?1:0);
	}
	
	public static bool getMusicStatus()
	{
		return PlayerPrefs.GetInt(MUSIC, 1) == 1;
	}
	
	public static void setMusicStatus(bool flag)
	{
		PlayerPrefs.SetInt(MUSIC, flag==true?1:0);
	}

	public static bool getNotificationStatus()
	{
		return PlayerPrefs.GetInt(NOTIFICATION, 1) == 1;
	}
	
	public static void setNotificationStatus(bool flag)
	{
		PlayerPrefs.SetInt(NOTIFICATION, flag==true?1:0);
	}

	public static void setKillShot(int pKIllShot)
	{
		PlayerPrefs.SetInt(K_KillShots, pKIllShot);
	}
	
	public static void upgradeKillShots(int pKillshot)
	{
		setKillShot(getKillShots() + pKillshot);
	}
	
	public static int getKillShots()
	{
		return PlayerPrefs.GetInt(K_KillShots, BASE_KillShot);
	}

	/// <summary>
	/// Builds the snapshot from the stored XP and level and works out the limit for that level,
	/// either from the table or from the formula past it.
	/// </summary>
	public static  XP_DETAILS getCurrentLevelDetail()
	{
		XP_DETAILS xd = new XP_DETAILS();
		xd.xp = getXP();
		xd.level= getXP_LEVEL();
		// Levels 1 to 99 read entry level-1. The stored level must be at least 1, or the index
		// falls below 0 and the lookup throws.
		if (xd.level <= XP_LEVELS.Length)
			xd.xpLimit = XP_LEVELS[xd.level - 1];
		else
		{
			int prevmax = getXP_Prev();
			// The first time a level beyond the table is read, the last table limit (64872) is
			// used as the base and written back, so later levels have something to build on.
			if(prevmax < 0)
			{
				//first time after crossing level
				// calculate next maxXp and set in regitry
				prevmax = XP_LEVELS[XP_LEVELS.Length - 1];
				setXP_Prev(prevmax);
			}
			// The step grows every 25 levels. At level 100, 100/25+1 = 5, so the limit is 64872 +
			// 288*5 = 66312. Level 101 then builds on that stored 66312, giving 67752.
			xd.xpLimit = prevmax + (288 * (xd.level/25 + 1));
		}
		return xd;
	}

	private static void setXP(int xp)
	{
		PlayerPrefs.SetInt (K_XP, xp);
	}

	/// <summary>
	/// This adds to the stored XP without comparing it to the limit, so the stored value can exceed
	/// xpLimit until the next addXP call handles it.
	/// </summary>
	public static void addXP_NoLevelUp(int xp)
	{
		PlayerPrefs.SetInt(K_XP, xp + getXP());
	}

	/*
	Add XP and return the current level details
	*/
	public static XP_DETAILS addXP(int xp)
	{
		// Example: at level 1 (limit 16) with 10 XP stored, adding 10 gives 20. Since 20 >= 16,
		// the remainder 4 is stored and the level becomes 2.
		XP_DETAILS cld = getCurrentLevelDetail();
		xp += cld.xp;
		if(xp >= cld.xpLimit )
		{
			// The limit is subtracted rather than XP being reset, so the surplus carries into the
			// new level.
			setXP(xp - cld.xpLimit );
			setXP_LEVEL(cld.level+ 1);
			// This applies only when leaving levels above 99, where the limit just crossed becomes
			// the base for the next formula step. Leaving level 99 skips it, and
			// getCurrentLevelDetail seeds the base instead.
			if(cld.level > XP_LEVELS.Length)
				setXP_Prev(cld.xpLimit);
			// The details are read again for the new level. Only one level is gained per call,
			// even if the surplus already exceeds the next limit.
			return getCurrentLevelDetail();
		}
		else
		{
			// Below the limit, the sum is written and the earlier snapshot is returned with only
			// xp updated, which avoids a second read.
			setXP(xp);
			cld.xp = xp;
			return cld;
		}
	}

	public static int getXP()
	{
		return PlayerPrefs.GetInt (K_XP, 0);
	}


	private static void setXP_LEVEL(int lvl)
	{
		PlayerPrefs.SetInt (K_XP_LEVEL, lvl);
	}
	
	public static int getXP_LEVEL()
	{
		return PlayerPrefs.GetInt (K_XP_LEVEL, 1);
	}
	private static void setXP_Prev(int lvl)
	{
		PlayerPrefs.SetInt (K_XP_Prev_Max, lvl);
	}
	
	public static int getXP_Prev()
	{
		return PlayerPrefs.GetInt (K_XP_Prev_Max, -1);
	}

	
	
	public static void setGameCloseTime(){
		// This stores local time as text in the current culture's format, with no fraction of a
		// second. Reading it back depends on DateTime.Parse understanding that same format.
		PlayerPrefs.SetString(GAME_CLOSE_TIME, DateTime.Now.ToString());
	}
	
	public static DateTime getGameCloseTime(){
		string date = PlayerPrefs.GetString(GAME_CLOSE_TIME, string.Empty);
		// A missing key returns DateTime.MinValue, so time elapsed since then comes out very large
		// rather than failing.
		if(date.Equals(string.Empty))
			return DateTime.MinValue;
		return DateTime.Parse(date);
	}
	
	public static void setEnergyValue(float value){
		PlayerPrefs.SetFloat(Fuel_VALUE_TAG, value);
	}
	
	public static float getEnergyValue(){
		// A missing key reads as 1f, while the generic timers below read as 0f.
		return PlayerPrefs.GetFloat(Fuel_VALUE_TAG, 1f);
	}

	public static void setGenericTimerValue(string id, float value){
		// Each id gets its own key, built by joining Fuel_VALUE_TAG, "Generic" and the id, so
		// different ids never share a value.
		PlayerPrefs.SetFloat(Fuel_VALUE_TAG + "Generic" + id, value);
	}

	public static float getGenericTimerValue(string id){
		return PlayerPrefs.GetFloat(Fuel_VALUE_TAG + "Generic" + id, 0f);
	}
}
