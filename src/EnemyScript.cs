using UnityEngine;

/// <summary>
/// Base of the enemy scripts: health, death and the approach to the player once alerted.
/// </summary>
public class EnemyScript : MonoBehaviour {
	public AudioSource deathSound;
	public ParticleEmitter particles;
	public float speed = 10f;

	float health;
	float stopDistance;
	bool isDead;
	bool isAlerted;
	bool isFiring;
	Transform target;

	public void onSpawn(float pHealth, float pStopDistance) {
		health = pHealth;
		stopDistance = pStopDistance;
		gameObject.SetActive(true);
	}

	/** Returns true when this hit kills */
	public bool setDamage(float damage) {
		if(isDead)
			return false;
		health -= damage;
		if(health > 0)
			return false;
		playDeathAnimation();
		return true;
	}

	public virtual void playDeathAnimation() {
		isDead = true;
		Constants.KIll_count_dragons++;
		collider.enabled = false;
		// Hidden a moment later, so the death coroutines still run
		Invoke("hide", 1f);
	}

	void hide() {
		gameObject.SetActive(false);
	}

	/** Called once when an alerted enemy reaches its stop distance */
	public virtual void OnStartingFire() {
	}

	public void alert() {
		if(isAlerted)
			return;
		isAlerted = true;
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update() {
		if(!isAlerted || isDead || isFiring)
			return;
		float distance = Vector3.Distance(transform.position, target.position);
		if(distance <= stopDistance) {
			isFiring = true;
			OnStartingFire();
			return;
		}
		float step = Mathf.Clamp(speed * Time.deltaTime, 0, distance - stopDistance);
		transform.position = transform.position + (target.position - transform.position) * (step / distance);
	}
}
