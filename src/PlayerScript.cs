using UnityEngine;

/// <summary>
/// The player: moves to each stage's start point and starts its spawn manager and timer.
/// </summary>
public class PlayerScript : MonoBehaviour {
	public MouseLook controlScript;
	public Timer timer = new Timer();
	public float health = 100f;

	public float getHealth() {
		return health;
	}

	public void moveplayer(Transform startPos, EnemySpawnManager spawnManager) {
		transform.position = startPos.position;
		startPos.gameObject.SetActive(true);
		spawnManager.gameObject.SetActive(true);
		controlScript.resetRotations();
		controlScript.showGuns();
		timer.startTime();
	}

	public void hideGuns() {
		controlScript.Guns.SetActive(false);
	}

	/** Turns the view to an active enemy */
	public void seeAtEnemy() {
		GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
		if(enemy != null)
			controlScript.transform.LookAt(enemy.transform);
	}
}

/// <summary>
/// Measures the seconds of game time since a stage began.
/// </summary>
public class Timer {
	float startTime_;

	public void startTime() {
		startTime_ = Time.time;
	}

	public float stopTime() {
		return Time.time - startTime_;
	}
}
