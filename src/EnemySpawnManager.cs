using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a stage's enemies for the saved level and reports when all of them are killed.
/// </summary>
public class EnemySpawnManager : MonoBehaviour {
	public static event System.Action OnLevelCompleted;

	/** One prefab per enemy id */
	public EnemyScript[] enemyPrefabs;
	public float spawnInterval = 2f;
	public float stopDistance = 15f;

	private AsLevelManager levelManager;
	private bool isCompleted;

	void OnEnable() {
		levelManager = new AsLevelManager(PreferenceManager.getLevelNumber());
		Constants.Total_Dragons = levelManager.getTotalEnemies();
		isCompleted = false;
		StartCoroutine("spawnEnemies");
	}

	IEnumerator spawnEnemies() {
		do {
			yield return new WaitForSeconds(spawnInterval);
		} while(spawnEnemyWithDirection());
	}

	/** Spawns the next enemy; false once the level's list is used up */
	public bool spawnEnemyWithDirection() {
		int id = levelManager.generateEnemyId();
		if(id < 0)
			return false;
		EnemyScript enemy = Instantiate(enemyPrefabs[id]);
		enemy.transform.position = transform.position;
		float health = levelManager.getEnemyHealth(id);
		switch(id) {
		case 0:
			((EnemyClassic1Script)enemy).onClassic1Spawn(health, stopDistance);
			break;
		case 1:
			((EnemyClassic2Script)enemy).onClassic2Spawn(health, stopDistance);
			break;
		case 5:
			((EnemyBomberScript)enemy).onMirageSpawn(health, stopDistance);
			break;
		default:
			enemy.onSpawn(health, stopDistance);
			break;
		}
		Constants.totalSpawn++;
		return true;
	}

	public AsLevelManager getLevelManager() {
		return levelManager;
	}

	void Update() {
		if(!isCompleted && Constants.KIll_count_dragons >= levelManager.getTotalEnemies()) {
			isCompleted = true;
			if(OnLevelCompleted != null)
				OnLevelCompleted();
		}
	}
}
