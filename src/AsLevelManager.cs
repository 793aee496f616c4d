/**
 * Handles all the logic and calculations pertaining to level 
 * creation and enemy spawning
 */
public class AsLevelManager {
	
	private int totalEnemies =0, currentLevel=0;
	private float[] currentHealthArray;
	private int[] enemySpawnId;
	private int[] individualEnemyCount = new int[TOTAL_ENEMIES];
	private int spawnIdCounter = 0;
	
	/**Ship levels appear on level's that are multiple of 5 and have only one ship in it */
	private bool isShipLevel = false;
	
	private const int MINIMUM_ENEMIES = 15;
	private const int MAXIMUM_ENEMIES = 150;
	private const int TOTAL_ENEMIES = 8;
	private const int SHIP_SHOW_LEVEL = 5;
	
	/**Base health of the ship when player first encounters it */
	private const float SHIP_BASE_HEALTH = 30f;
	
	/*Increase in the base health of the ship with each level increment*/
	private const float SHIP_HEALTH_STEP = 2f;
	
	/**
	 * Default health values for each enemy
	 */
	private float[] baseHealthArray = new float[] { 20, 24, 26, 28, 30, 32, 34};

	private float[] healthOffsetArray = new float[] { 0.0f, 0.1f, 0.2f, 0.3f, 0.4f ,0.5f, 0.6f};
	
	/**
	 * Level number where an enemy is unlocked.
	 */
	private int[] unitUnlockLevelArray = new int[] { 1, 2, 4, 5, 9, 12, 15 };
	
	/**
	 * Minimum number of enemies which will spawn as soon as they unlock
	 */
	private int[] unitStartingCountArray = new int[] { 7, 2, 1, 1, 1, 1, 1 };
	
	
	/** 
	 * For each level after unlocking increment # of enemies spawned 
	 * after every individualIncrementCount level 
	 */
	private int[] unitIncrementCountArray = new int[] { 3, 4, 6, 7, 8, 8, 10 };
	
	/**
	 * Creates level manager for the given level.
	 */
	public AsLevelManager(int pLevel){
		// calculateStrategy must run first: the shuffle sizes its array from totalEnemies, and
		// calculateHealth reads isShipLevel.
		currentLevel = pLevel;
		calculateStrategy();
		shuffleEnemyList();
		calculateHealth();
		
		// stores number of enemies to be spawned so that other scripts can access it
		Constants.totalEnemies = totalEnemies; 
	}
	
	/**
	 * Creates level manager for the current level
	 */
	public AsLevelManager(){
		currentLevel = PreferenceManager.getLevelNumber();
		calculateStrategy();
		shuffleEnemyList();
		calculateHealth();
	}
	
	/**
	 * Randomizes the enemies to be spawned. Creates the 
	 * enemySpawnId list
	 */ 
	public void shuffleEnemyList() {

		enemySpawnId = new int[totalEnemies];
		int i = 0;
		
		for(int id = 0 ; id < TOTAL_ENEMIES ; id++){
			for(int count = 0 ;count < individualEnemyCount[id] ; count++){
				enemySpawnId[i++] = id;
			} 
		}
		Methods.Shuffle(enemySpawnId);
	}
	
	/**
	 * Generate EnemyId to be queried when enemy is to be spawned. 
	 * If all enemies have been spawned. No more id's are 
	 * generated. -1 is returned 
	 */
	public int generateEnemyId() {
		// The counter is never reset, so once the list is used up every later call returns -1.
		if(spawnIdCounter == enemySpawnId.Length) {
			return -1;
		}
		return enemySpawnId[spawnIdCounter++];
	}
	
	public int getTotalEnemies() {
		return totalEnemies;
	}
	
	/**Get enemy health using its id */
	public float getEnemyHealth(int id) {
		
		//Every enemy on level 1 has 24 health
		if(currentLevel == 1) {
			// This overrides the table for all ids, so on level 1 stage cash weighs every kill at
			// 24.
			return 24f;
		}
		return currentHealthArray[id];
	}
	
	/**
	 * Get the number of enemies spawned for the given
	 * enemy id. Returns -1 if no enemy is spawned
	 */
	public int getEnemyCount(int id) {
		
		int count = individualEnemyCount[id];
		// Callers get -1, not 0, for types absent from this level.
		return (count == 0) ? -1: count;
	}
	
	/**
	 * The core calculation for number of enemies for each enemy type
	 */ 
	private void calculateStrategy() {
		
		//Calculates the number of enemies of each type based on level
		for(int id=0 ; id<TOTAL_ENEMIES-1 ; id++) {

			// Slot 7, the ship, is outside this loop and is set only on ship levels.
			if(isEnemyUnlocked(id)) {
				// Integer division. On level 10, type 0 gets 7 + 10/3 = 10 and type 1 gets 2 +
				// 10/4 = 4.
				individualEnemyCount[id] = 
						(unitStartingCountArray[id] + currentLevel / unitIncrementCountArray[id]);
				totalEnemies += individualEnemyCount[id];				
			}
		}
		
		// If level is multiple of "SHIP_SHOW_LEVEL"(5),
		// then add a ship
		if((currentLevel % SHIP_SHOW_LEVEL) == 0) {
			isShipLevel = true;
			individualEnemyCount[7] = 1; // id for ship
			totalEnemies ++;
		}
	}
	
	/**
	 * This determines the health of each enemy based on 
	 * level number
	 */
	private void calculateHealth() {
		
		currentHealthArray = new float[TOTAL_ENEMIES];
		for(int id=0 ; id<currentHealthArray.Length-1 ; id++) {
			// The level term is a float division, so health grows slowly. On level 10, type 0 gets
			// (20 + 9/20 + 0) * 2 = 40.9. Locked types get a negative term but never spawn.
			currentHealthArray[id] = 
				(baseHealthArray[id] + 
				(currentLevel - unitUnlockLevelArray[id]) / baseHealthArray[id] 
				+ healthOffsetArray[id]) * 2;
		}
		
		// On level 10 the ship gets 30 + (10 - 5) * 2 = 40.
		if(isShipLevel)
				currentHealthArray[7] = SHIP_BASE_HEALTH + (currentLevel - SHIP_SHOW_LEVEL) * SHIP_HEALTH_STEP;
	}
	
	/**
	 * Returns true if a particular enemy is unlocked in the game
	 */
	private bool isEnemyUnlocked(int enemyId) {
		return (currentLevel >= unitUnlockLevelArray[enemyId])? true : false;
	}

	/**
	 * Returns ship level status
	 */
	public bool IsShipLevel() {
		return this.isShipLevel;
	}
	
	/**
	 * This encodes the amount of stage bonus a user recieves after succesfully
	 * completing the level 
	 * @param healthPercent
	 */
	public int calculateStagebonus(float healthPercent){
		
		//Base reward
		int calculateAmount = 2;
		
		//Medium level performance, increment reward
		if(healthPercent >= 70f) {
			calculateAmount += 2;
		}
		/**
		 * Additional changes made for ship
		 */
		if(IsShipLevel()) {
			calculateAmount += 4;
		}
		
		// The result is 2, 4, 6 or 8.
		return calculateAmount;
	}
	
	/**
	 * Money rewared to player on completing level. Directly dependend on kills
	 */
	public int calculateStageCompletionCash() {
		// This is a multiplier of roughly 0.5 to 0.7.
		float random = Methods.getRandomNumber(500, 700)/1000f;
		
		float calculateAmount = Constants.kill_count_classic1 * getEnemyHealth(0) 
			+ Constants.kill_count_classic2 * getEnemyHealth(1) 
			+ Constants.kill_count_planeMg * getEnemyHealth(2) 
			+ Constants.kill_count_planeRocket * getEnemyHealth(3) 
			+ Constants.kill_count_drone * getEnemyHealth(4)
			+ Constants.kill_count_bomberMirage * getEnemyHealth(5);
		
		// The cast truncates before doubling, so this part is always even. For example, 409 × 0.6
		// = 245.4, which becomes 245 and then 490.
		int finalCalculatedAmount = (int)(random * calculateAmount)*2;
		
		// Adds the truncated ship health, for example 40 on level 10.
		if(IsShipLevel())
			finalCalculatedAmount += (int)getEnemyHealth(7);
		
		return finalCalculatedAmount;
	}
}
