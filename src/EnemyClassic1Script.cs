/*
 * Classic enemy: death adds a random kill bonus and a kill count that stage cash weighs by enemy
 * 0's health, then starts particles, which spawning keeps off.
 */
using UnityEngine;
using System.Collections;

public class EnemyClassic1Script : EnemyScript {
	

	//For ENEMY
	public override void playDeathAnimation() {
		base.playDeathAnimation();
		
		Constants.killBonus += Methods.getRandomNumber(17,20);
		
		//Only to display in death screen stats
		Constants.kill_count_classic1++;
		
		// The string has to match the coroutine method's name below.
		StartCoroutine("showParticles");
	}
	
	IEnumerator showParticles(){
		yield return new WaitForSeconds(0.0f);
		Methods.playSound(deathSound);
		particles.emit = true;
	}
	
	//For ENEMY
	public override void OnStartingFire() {
	}
	
	public void onClassic1Spawn(float pHealth, float pStopDistace) {
		
		onSpawn(pHealth, pStopDistace);
		particles.emit = false;
	}
}
