/*
 * Moves the player through a ring of stages, where each index pairs a starting Transform with an
 * EnemySpawnManager. startMovement begins at index 0. Each later continue deactivates the current
 * pair, moves the player to the pair at moveCounter, and advances the counter, wrapping at the
 * array length. The event handlers are attached only while this object is enabled.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour {
	public PlayerScript player;
	public HudScript hud;
	
	public Transform[] levelStartingPositions;
	public EnemySpawnManager[] levelSpawnManagers;
	
	private Transform currentStartPos;
	private EnemySpawnManager currentSpawnManager;
	
	private int moveCounter =1;




	void OnEnable()
	{
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete; 
		LevelCompleteFailScript.OnContinuePressed += onContinuePressed;
	}


	void OnDisable()
	{
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;

	}


	void Start () {

	}

	public void startMovement()
	{
		moveCounter = 0;
		currentStartPos = levelStartingPositions[moveCounter%8];
		currentSpawnManager = levelSpawnManagers[moveCounter%8];
		player.moveplayer(currentStartPos,currentSpawnManager);
		incrementCounter();
	}

	void Update () {

	}


	public void OnLevelComplete()
	{
		player.hideGuns();
		hud.resetPowers();
		// The saved level number rises by one on every completed stage.
		PreferenceManager.setLevelNumber(PreferenceManager.getLevelNumber() + 1);
		player.controlScript.enabled = false;
		hud.lvlComplete();
	}


	void incrementCounter()
	{
		moveCounter ++;
		// For example, with eight spawn managers, a counter of 7 becomes 8 and wraps to 0.
		moveCounter = moveCounter >= levelSpawnManagers.Length ? 0 : moveCounter;
	}

	int getRandomStartingPosition()
	{
		return Random.Range(0, levelSpawnManagers.Length);
	}





	/// <summary>
	/// startMovement must have run first, because the current pair it sets is deactivated here.
	/// </summary>
	public void onContinuePressed()
	{	
		Constants.reset();
		currentSpawnManager.gameObject.SetActive(false);
		currentStartPos.gameObject.SetActive(false);
		
		Transform startPos = levelStartingPositions[moveCounter];
		EnemySpawnManager spawnManager = levelSpawnManagers[moveCounter];
		player.moveplayer(startPos,spawnManager);
		incrementCounter();
		currentSpawnManager = spawnManager;
		currentStartPos = startPos;
		player.controlScript.enabled = true;
	}


}
