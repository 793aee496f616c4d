/// <summary>
/// Lowest and highest stats of each gun section, indexed by gun. Zoom and stability are percentages.
/// </summary>
public class STATCONSTANTS {
	public static int[] GunMinCapacity = {
		PreferenceManager.BASE_AIR_GUN_CAPACITY_1, PreferenceManager.BASE_AIR_GUN_CAPACITY_2,
		PreferenceManager.BASE_AIR_GUN_CAPACITY_3, PreferenceManager.BASE_AIR_GUN_CAPACITY_4,
		PreferenceManager.BASE_AIR_GUN_CAPACITY_5, 160, 190, 220 };
	public static int[] GunMaxCapacity = { 80, 110, 150, 200, 260, 320, 380, 440 };

	public static float[] GunMinZoom = { 20, 25, 30, 35, 40, 45, 50, 55 };
	public static float[] GunMaxZoom = { 40, 45, 50, 55, 60, 65, 70, 75 };

	public static float[] GunMinStability = { 40, 45, 50, 55, 60, 65, 70, 75 };
	public static float[] GunMaxStability = { 80, 85, 90, 95, 100, 100, 100, 100 };

	public static float[] GunMinDamage = { 10, 14, 18, 22, 26, 30, 34, 38 };
	public static float[] GunMaxDamage = { 30, 36, 42, 48, 54, 60, 66, 72 };
}
