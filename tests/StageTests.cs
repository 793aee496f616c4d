/*
 * Drives a built gameplay scene through a stage and its parts: spawning and killing the enemies,
 * crediting the result, continuing to the next manager, aiming and zooming, firing and reloading,
 * head shots, per-type deaths, medals by time, the fail branch and the rate-us prompt. Host.Run
 * advances the clock, so each check depends on the seconds run before it.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	[Fact]
	public void BeginSpawnsTheLevelKillsCompleteItCreditTheResultAndContinueMovesOn()
	{
		var game = new Gameplay().Play();
		game.look.OnBeginPressed();
		Assert.True(game.managers[0].gameObject.activeSelf);
		// Fifteen seconds are enough for all seven enemies of level 1 to spawn.
		Host.Run(15f);
		Assert.Equal(7, Constants.totalSpawn);
		Assert.Equal(7, GameObject.FindGameObjectsWithTag("enemy").Length);

		// Holding fire for 30 s kills all seven enemies, which completes the stage.
		game.look.onDown();
		Host.Run(30f);
		game.look.onUp();

		Assert.Equal(7, Constants.kill_count_classic1);
		Assert.Equal(2, PreferenceManager.getLevelNumber());
		Assert.True(game.result.gameObject.activeSelf);
		Assert.False(game.look.enabled);
		Assert.True(game.result.WinText.activeSelf);
		Assert.Equal("4", game.result.CoinsText.text);
		Assert.Equal(24 + 4, PreferenceManager.getPlayerCoins());
		// Cash started at 1200, so this difference is what the result credited and what its label
		// shows; coins likewise went from 24 to 28.
		int cash = PreferenceManager.getPlayerCash() - 1200;
		Assert.Equal(cash.ToString(), game.result.CashText.text);
		// The range is seven kill bonuses of 17 to 20 each, plus a remainder between 2 * 84 and 2
		// * 117.
		Assert.InRange(cash, 7 * 17 + 2 * 84, 7 * 20 + 2 * 117);

		// Continue hides the result, swaps the first manager for the second, places the player at
		// x 100, sets Total_Dragons to 9 and zeroes the kill count.
		game.result.OnNext();
		Assert.False(game.result.gameObject.activeSelf);
		Assert.False(game.managers[0].gameObject.activeSelf);
		Assert.True(game.managers[1].gameObject.activeSelf);
		Assert.Equal(100f, game.player.transform.position.x);
		Assert.Equal(9f, Constants.Total_Dragons);
		Assert.Equal(0f, Constants.KIll_count_dragons);
		Assert.True(game.look.enabled);
	}

	[Fact]
	public void AimZoomFireReloadAndHeadShot()
	{
		PreferenceManager.setAirGunCapacity(0, 6);
		PreferenceManager.setAirGunZoom(0, 50f);
		PreferenceManager.setAirGunStability(0, 40f);
		var game = new Gameplay().Play();
		MouseLook look = game.look;
		Assert.Equal("/6", look.gunCapacity.text);
		Assert.Equal(3f, look.maxStabilityOffset, 3);

		// A horizontal drag of 60 turns the yaw by 5 degrees, while the huge vertical drag clamps
		// the pitch at 300, that is, −60.
		Host.Drag(look.drag, new Vector2(60f, 100000f));
		Assert.Equal(300f, look.transform.localEulerAngles.x, 2);
		Assert.Equal(5f, look.transform.localEulerAngles.y, 2);

		look.gameObject.SendMessage("ToggleZoom");
		Assert.True(look.isZoomed);
		Assert.Equal(27f, look.camera.fieldOfView, 3);
		Assert.True(game.hud.zoomScope.activeSelf);
		Assert.False(game.hud.hudItems.activeSelf);
		// While the scope slider is held, dragging sets the zoom level to 1 (field of view 30) and
		// leaves the yaw at 5.
		look.scopeSlider.gameObject.SendMessage("OnSliderPressed");
		Host.Drag(look.drag, new Vector2(60f, 100000f));
		Host.Run(0.05f);
		Assert.Equal(1f, look.zoomLevel);
		Assert.Equal(30f, look.camera.fieldOfView, 3);
		Assert.Equal(5f, look.transform.localEulerAngles.y, 2);
		look.scopeSlider.gameObject.SendMessage("OnSliderReleased");
		// Once zoomed, the same 60-unit drag turns the yaw by only 2 degrees.
		Host.Drag(look.drag, new Vector2(60f, 0f));
		Assert.Equal(7f, look.transform.localEulerAngles.y, 2);
		look.gameObject.SendMessage("ToggleZoom");
		Assert.Equal(60f, look.camera.fieldOfView);
		Assert.True(game.hud.hudItems.activeSelf);

		// Holding fire for 4.5 s empties the six-round clip, and 2.5 s after release it is full
		// again.
		look.onDown();
		Host.Run(4.5f);
		Assert.Equal(6, Constants.Bullet_Fired);
		Assert.Equal("0", look.gunBullets.text);
		Assert.True(Constants.PlayerHasFired);
		look.onUp();
		Host.Run(2.5f);
		Assert.Equal(0, Constants.Bullet_Fired);
		Assert.Equal("6", look.gunBullets.text);
		for (int i = 0; i < 5; i++) Assert.True(look.bullets[i].activeSelf);

		EnemyClassic1Script enemy = Object.Instantiate((EnemyClassic1Script)game.prefabs[0]);
		enemy.transform.position = new Vector3(0f, 0f, 20f);
		enemy.onClassic1Spawn(40f, 15f);
		// The prefab's Head sphere sits 2 units above the body, so aiming at y 2 hits it and
		// counts a head shot.
		look.transform.LookAt(new Vector3(0f, 2f, 20f));
		look.onDown();
		Host.Run(0.05f);
		look.onUp();
		Assert.Equal(1, Constants.HeadShots);
		Assert.True(game.hud.headShotLabel.activeSelf);
		Assert.Equal(1f, Constants.KIll_count_dragons);
	}

	[Fact]
	public void EachEnemyOnDeathAddsItsBonusCountsItselfAndPlaysItsDeath()
	{
		var game = new Gameplay().Play();
		// Each enemy type is paired with its spawn call, its own kill counter and its prefab
		// index: 0, 1 and 5.
		var spawns = new System.Action<EnemyScript>[] {
			e => ((EnemyClassic1Script)e).onClassic1Spawn(10f, 15f),
			e => ((EnemyClassic2Script)e).onClassic2Spawn(10f, 15f),
			e => ((EnemyBomberScript)e).onMirageSpawn(10f, 15f) };
		var counters = new System.Func<int>[] { () => Constants.kill_count_classic1, () => Constants.kill_count_classic2, () => Constants.kill_count_bomberMirage };
		int[] ids = { 0, 1, 5 };
		for (int i = 0; i < 3; i++)
		{
			EnemyScript enemy = Object.Instantiate(game.prefabs[ids[i]]);
			spawns[i](enemy);
			Assert.False(enemy.particles.emit);
			int bonus = Constants.killBonus;
			// Spawned with 10 health, an enemy survives 9 damage and dies from 1 more.
			Assert.False(enemy.setDamage(9f));
			Assert.True(enemy.setDamage(1f));
			// A kill adds 17 to 20 to killBonus and disables the collider at once; the particles
			// and death sound start a frame later, on the instance's own particle component, and
			// the object deactivates within a second.
			Assert.InRange(Constants.killBonus - bonus, 17, 20);
			Assert.Equal(1, counters[i]());
			Assert.False(enemy.collider.enabled);
			Host.Run(0.05f);
			Assert.True(enemy.particles.emit);
			Assert.True(enemy.deathSound.isPlaying);
			Assert.NotSame(game.prefabs[ids[i]].particles, enemy.particles);
			Host.Run(1f);
			Assert.False(enemy.gameObject.activeSelf);
		}
		Assert.Equal(3f, Constants.KIll_count_dragons);
	}

	[Fact]
	public void ResultMedalsByTimeFailBranchAndRateUsEveryThirdResultUntilRated()
	{
		var game = new Gameplay().Play();
		game.managers[0].spawnInterval = 1000f;
		game.managers[0].gameObject.SetActive(true);
		LevelCompleteFailScript result = game.result;
		game.player.timer.startTime();
		GameObject[] medals = { result.GoldMedal, result.SilverMedal, result.BrawnsMedal };
		float[] times = { 30f, 48f, 49f };
		for (int i = 0; i < 3; i++)
		{
			// Running for times[i] − Time.time puts the clock at 30, 48 and 49 s, which earn gold,
			// silver and bronze.
			Host.Run(times[i] - Time.time);
			Constants.totalEnemies = 10;
			result.gameObject.SetActive(true);
			for (int m = 0; m < 3; m++) Assert.Equal(m == i, medals[m].activeSelf);
			// The rate-us prompt shows on the third result only.
			Assert.Equal(i == 2, result.rateUs.gameObject.activeSelf);
			result.gameObject.SetActive(false);
		}

		// A game over credits only killBonus: 50 cash and no coins, with the retry button and fail
		// text shown.
		Constants.isGameOver = true;
		Constants.killBonus = 50;
		int coins = PreferenceManager.getPlayerCoins(), cash = PreferenceManager.getPlayerCash();
		result.gameObject.SetActive(true);
		Assert.Equal("0", result.CoinsText.text);
		Assert.Equal("50", result.CashText.text);
		Assert.Equal(coins, PreferenceManager.getPlayerCoins());
		Assert.Equal(cash + 50, PreferenceManager.getPlayerCash());
		Assert.True(result.btnRetry.activeSelf);
		Assert.False(result.btnContinue.activeSelf);
		Assert.True(result.FailText.activeSelf);

		result.rateUs.gameObject.SetActive(false);
		// Once the player has rated, three more showings keep the prompt hidden, and the counter
		// ends at 4.
		PreferenceManager.HasRatedUs = true;
		for (int i = 0; i < 3; i++)
		{
			result.gameObject.SetActive(false);
			result.gameObject.SetActive(true);
		}
		Assert.False(result.rateUs.gameObject.activeSelf);
		Assert.Equal(4, Constants.RATEUS_COUNTER);
	}
}
