/*
 * Bomber enemy: death adds a random kill bonus and a kill count that stage cash weighs by enemy
 * 5's health, then starts particles, which spawning keeps off.
 */
using UnityEngine;
using System.Collections;

public class EnemyBomberScript : EnemyScript {
	

	public override void playDeathAnimation() {
		base.playDeathAnimation();
		
		Constants.killBonus += Methods.getRandomNumber(17,20);
		
		//Only to display in death screen stats
		Constants.kill_count_bomberMirage++;
		
		StartCoroutine("showParticles");
	}
	
	IEnumerator showParticles(){
		// A zero wait still defers the sound and particles past the current frame.
		yield return new WaitForSeconds(0.0f);
		Methods.playSound(deathSound);
		particles.emit = true;
	}

	
	//For PLANE
	public override void OnStartingFire() {
	}
	
	public void onMirageSpawn(float pHealth, float pStopDistace) {
		
		onSpawn(pHealth, pStopDistace);
		particles.emit = false;
	}
}
