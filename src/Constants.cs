using UnityEngine;

/// <summary>
/// Game-wide state shared between scenes and scripts: stage counters, the selected level and the
/// flags the tutorial waits on.
/// </summary>
public class Constants {

	public enum Medals { GOLD, SILVER, BRONZE }
	public enum Android_Scene { LOADING, MENU, GAMEPLAY, LEVELFAILCOMPLETE }

	/** Seconds allowed per enemy when medals are worked out */
	public const int TIME_PER_KILL = 6;
	/** The rate-us popup shows on every SHOW_RATEUS_VALUE-th result */
	public const int SHOW_RATEUS_VALUE = 3;

	public static Android_Scene Current_Scene = Android_Scene.LOADING;

	// Per-stage kill counts
	public static int kill_count_classic1;
	public static int kill_count_classic2;
	public static int kill_count_planeMg;
	public static int kill_count_planeRocket;
	public static int kill_count_drone;
	public static int kill_count_copter;
	public static int kill_count_bomberMirage;
	public static int killBonus;
	public static int totalEnemies;
	public static int totalSpawn;
	public static int Bullet_Fired;
	public static int HeadShots;
	public static int WingShots;
	// Floats, so a kill count over the total is a fraction
	public static float Total_Dragons;
	public static float KIll_count_dragons;

	public static bool isGameOver;
	public static bool isGotHit;
	public static bool isDeadByBite;
	public static bool BeginPressed;

	// The level chosen on the menu
	public static int CashReward;
	public static string Level_Message;
	public static int Level_XP;
	public static int Selected_Level;
	public static int Special_Selected_Level;
	public static bool IsSpecialHunt;
	public static bool CurrentLevelRequiresSniper;
	public static bool CashSelected;
	public static bool LevelSwitchFromMenu;
	public static bool isComingFromTutorial;
	public static bool isComingFromGameplay;
	public static int RATEUS_COUNTER;
	public static string currentSelectedGunRate;

	// Flags the tutorial waits on
	public static bool ZoomPressed;
	public static bool ZoomControllerPressed;
	public static bool PlayerHasFired;
	public static bool FlyingDragonAttackStart;
	public static bool FireDragonAttackStart;

	/** Zeroes the per-stage counters */
	public static void reset() {
		kill_count_classic1 = kill_count_classic2 = kill_count_planeMg = kill_count_planeRocket = 0;
		kill_count_drone = kill_count_copter = kill_count_bomberMirage = 0;
		KIll_count_dragons = 0;
		killBonus = 0;
		totalSpawn = 0;
		Bullet_Fired = 0;
		isGameOver = false;
	}

	/** The named AudioSource among the children of the scene's audio container */
	public static AudioSource getAudioFromContainer(string name) {
		return GameObject.FindGameObjectWithTag("AudioContainer").transform.Find(name).GetComponent<AudioSource>();
	}
}
