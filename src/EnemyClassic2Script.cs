/*
 * Second classic enemy: death adds a random kill bonus and a kill count that stage cash weighs by
 * enemy 1's health, then starts particles, which spawning keeps off.
 */
using UnityEngine;
using System.Collections;

public class EnemyClassic2Script : EnemyScript {
	

	//For ENEMY
	public override void playDeathAnimation() {
		base.playDeathAnimation();
		
		Constants.killBonus += Methods.getRandomNumber(17,20);
		
		//Only to display in death screen stats
		Constants.kill_count_classic2++;
		
		StartCoroutine("showParticles");
	}
	
	IEnumerator showParticles(){
		yield return new WaitForSeconds(0.0f);
		Methods.playSound(deathSound);
		particles.emit = true;
	}
	
	//For ENEMY2
	public override
	void OnStartingFire() {
	}
	
	public void onClassic2Spawn(float pHealth, float pStopDistace) {
		
		// Emission is turned off after the shared setup, so only a death turns it on.
		onSpawn(pHealth, pStopDistace);
		particles.emit = false;
	}
}
