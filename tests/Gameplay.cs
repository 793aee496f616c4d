/*
 * Test fixtures shared by the gameplay and menu tests. xUnit makes a new class instance for each
 * test, so GameTest's constructor runs before every test and puts the host world and Constants
 * back to a known start: level 1, zero counters and cleared flags. Gameplay only builds and wires
 * the objects. Play switches the root on, and that is when the stub's Activation runs Awake and
 * OnEnable down the hierarchy.
 */
using UnityEngine;

/// <summary>Every test starts from an empty world and a new game's shared state.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Constants.reset();
		// Set after Constants.reset so each test begins on level 1, whatever reset leaves there.
		Constants.Selected_Level = 1;
		Constants.totalEnemies = Constants.RATEUS_COUNTER = Constants.HeadShots = Constants.WingShots = 0;
		Constants.Total_Dragons = 0;
		Constants.BeginPressed = Constants.isDeadByBite = Constants.IsSpecialHunt = Constants.LevelSwitchFromMenu = false;
		Constants.ZoomPressed = Constants.ZoomControllerPressed = Constants.PlayerHasFired = false;
	}
}

/// <summary>
/// The gameplay scene: the player with its look, guns and HUD, the stage switcher with two stages
/// and their spawn managers, the result panel and the audio container.
/// </summary>
class Gameplay
{
	public GameObject root = Scene.Root();
	public PlayerScript player;
	public MouseLook look;
	public HudScript hud;
	public LevelSwitchHandler switcher;
	public DragonsSceneBehaviour dragons;
	public LevelCompleteFailScript result;
	public EnemyScript[] prefabs = new EnemyScript[8];
	public EnemySpawnManager[] managers = new EnemySpawnManager[2];
	public Transform[] starts = new Transform[2];

	public Gameplay()
	{
		Transform r = root.transform;
		GameObject audio = Scene.Obj("Audio", r, "AudioContainer");
		foreach (string sound in new[] { "SniperShot", "AutoShot", "SniperReload", "AutoReload" })
			Scene.Add<AudioSource>(sound, audio.transform);

		hud = Scene.Add<HudScript>("Hud", r, "Hud");
		hud.transform.localPosition = new Vector3(0f, -1000f, 0f);
		hud.shieldButton = Scene.Add<Collider>("Shield", hud.transform).gameObject;
		hud.refillButton = Scene.Add<Collider>("Refill", hud.transform).gameObject;
		player = Scene.Add<PlayerScript>("Player", r, "Player");
		look = player.controlScript = Scene.Add<MouseLook>("Look", player.transform);
		look.gameObject.AddComponent<Camera>();
		look.drag = Scene.Add<DragRecognizer>("Drag", r);
		look.dragonsController = dragons = Scene.Add<DragonsSceneBehaviour>("Dragons", r);
		look.scopeSlider = Scene.Add<ScopeZoomScript>("Slider", r);
		look.scopeSlider.look = look;
		look.LevelSwitcher = switcher = Scene.Add<LevelSwitchHandler>("Switcher", r);
		switcher.player = player;
		switcher.hud = hud;
		// Wire returns the object it is given, so this wires look and then the bulletPrefab read
		// from it.
		Scene.Wire(Scene.Wire(look).bulletPrefab);

		// Slots are indexed by enemy type id: 0, 1 and 5 get their own scripts and the other five
		// get the base EnemyScript, so all eight ids have a prefab.
		prefabs[0] = Scene.EnemyPrefab<EnemyClassic1Script>(r);
		prefabs[1] = Scene.EnemyPrefab<EnemyClassic2Script>(r);
		prefabs[5] = Scene.EnemyPrefab<EnemyBomberScript>(r);
		foreach (int id in new[] { 2, 3, 4, 6, 7 }) prefabs[id] = Scene.EnemyPrefab<EnemyScript>(r);
		for (int i = 0; i < 2; i++)
		{
			starts[i] = Scene.Obj("Start" + i, r).transform;
			starts[i].localPosition = new Vector3(100f * i, 0f, 0f);
			// Stage i starts at x = 100·i, with its spawn manager 30 further along z; both the
			// start and the manager are off when built.
			starts[i].gameObject.SetActive(false);
			managers[i] = Scene.Add<EnemySpawnManager>("Spawn" + i, r, "SpawnManager");
			managers[i].transform.localPosition = new Vector3(100f * i, 0f, 30f);
			// Both managers share this one array, so a change to a slot affects both stages.
			managers[i].enemyPrefabs = prefabs;
			managers[i].gameObject.SetActive(false);
		}
		switcher.levelStartingPositions = starts;
		switcher.levelSpawnManagers = managers;

		result = hud.levelCompletePanel = Scene.Add<LevelCompleteFailScript>("Result", r);
		result.gameObject.SetActive(false);
		result.hud = hud;
		result.player = player;
		result.rateUs = Scene.Wire(Scene.Add<RateUsScript>("RateUs", r));
		result.rateUs.gameObject.SetActive(false);
		Scene.Wire(result);
		Scene.Wire(hud);
	}

	/// <summary>Switches the scene on and runs its first frame.</summary>
	public Gameplay Play()
	{
		root.SetActive(true);
		Host.Run(0.05f);
		return this;
	}
}
