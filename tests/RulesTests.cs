/*
 * Covers rules checked outside a full stage: level 1's enemy table and bonuses, random numbers and
 * shuffling, sound muting, upgrade caps and unlocks, hunt progress on the result screen, and an
 * alerted enemy's approach along with the shield button's return.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	[Fact]
	public void LevelOneWeighsEveryKillAtTwentyFourAndPlainLevelsPayNoShipBonus()
	{
		var manager = new AsLevelManager(1);
		Assert.Equal(7, manager.getTotalEnemies());
		// Index 1 reports -1 instead of a count, and index 5 carries 24 health.
		Assert.Equal(-1, manager.getEnemyCount(1));
		Assert.Equal(24f, manager.getEnemyHealth(5));
		Assert.False(manager.IsShipLevel());
		// The stage bonus comes out as 4 for an input of 100 and as 2 for an input of 10.
		Assert.Equal(4, manager.calculateStagebonus(100f));
		Assert.Equal(2, manager.calculateStagebonus(10f));
		Constants.kill_count_bomberMirage = 10;
		// With ten bomber kills, the completion cash must land between 240 and 336.
		Assert.InRange(manager.calculateStageCompletionCash(), 2 * 120, 2 * 168);
	}

	[Fact]
	public void RandomNumbersIncludeBothEndsShuffleKeepsTheIdsAndSoundOffStaysSilent()
	{
		// Four hundred draws from 17 to 20 must hit all four values, so both bounds are inclusive.
		var drawn = Enumerable.Range(0, 400).Select(i => Methods.getRandomNumber(17, 20)).Distinct().OrderBy(n => n);
		Assert.Equal(new[] { 17, 18, 19, 20 }, drawn);
		int[] ids = { 0, 0, 1, 1, 1, 5, 7 };
		Methods.Shuffle(ids);
		// Sorting after the shuffle shows that duplicates are kept and no id is lost or added.
		Assert.Equal(new[] { 0, 0, 1, 1, 1, 5, 7 }, ids.OrderBy(n => n));

		AudioSource sound = new GameObject("Sound").AddComponent<AudioSource>();
		PreferenceManager.setSoundStatus(false);
		Methods.playSound(sound);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void UpgradeLevelsStopAtTenGrenadeRateGrowsItselfAndOnlyTheFirstGunStartsUnlocked()
	{
		// Twelve single steps stop at the cap of 10.
		for (int i = 0; i < 12; i++) PreferenceManager.upgradeAirGunDamageLevel(1, 1);
		Assert.Equal(10, PreferenceManager.getAirGunDamageLevel(1));
		// A damage step of 30 leaves gun 1 at its minimum damage.
		PreferenceManager.upgradeAirGunDamage(1, 30);
		Assert.Equal(STATCONSTANTS.GunMinDamage[1], PreferenceManager.getAirGunDamage(1));
		Assert.True(PreferenceManager.getIsGunUnLocked(1));
		Assert.False(PreferenceManager.getIsGunUnLocked(2));
		PreferenceManager.setIsGunUnLocked(2, true);
		Assert.True(PreferenceManager.getIsGunUnLocked(2));
		// The selected rate key names air gun rate 1, yet the grenade upgrade raises only the
		// grenade rate.
		Constants.currentSelectedGunRate = "AirGunRate1";
		new PreferenceManager().upgradeGrenadeGunRate(5);
		Assert.Equal(PreferenceManager.BASE_GRENADE_GUN_RATE + 5, PreferenceManager.getGrenadeGunRate());
		Assert.Equal(PreferenceManager.BASE_AIR_GUN_RATE_1, PreferenceManager.getAirGunRate1());
	}

	[Fact]
	public void HuntProgressStopsAtThirtyOneAndSpecialHuntsMoveOnOnlyFromTheCurrentOne()
	{
		// Finishing level 31 does not move the saved level past 31.
		PreferenceManager.setLevelNumber(31);
		Constants.Selected_Level = 31;
		HuntResultTests.Screen();
		Assert.Equal(31, PreferenceManager.getLevelNumber());

		Host.Reset();
		Constants.Selected_Level = 0;
		Constants.IsSpecialHunt = true;
		Constants.Special_Selected_Level = 1;
		HuntResultTests.Screen();
		Assert.Equal(2, PreferenceManager.getSpecialLevelNumber());
		Assert.Contains("ACHIEVEMENT_ID_SPECIAL_1", PlayServicesManager.Unlocked);
		// Replaying hunt 1 once hunt 2 is current leaves progress at 2.
		HuntResultTests.Screen();
		Assert.Equal(2, PreferenceManager.getSpecialLevelNumber());

		Constants.Selected_Level = -1;
		Constants.isGameOver = true;
		Constants.Total_Dragons = 1;
		HuntResultTests.Screen();
		Assert.Equal(1, Scene.Count("GA: Contract1:Failure"));
	}

	[Fact]
	public void AlertedEnemyStopsAtItsDistanceAndPowerUpsComeBackForTheNextStage()
	{
		var game = new Gameplay().Play();
		EnemyScript enemy = Object.Instantiate(game.prefabs[2]);
		enemy.transform.position = new Vector3(0f, 0f, 40f);
		enemy.onSpawn(50f, 15f);
		// Once alerted, the enemy placed at z 40 halts at z 15, its second spawn argument.
		game.dragons.AlertAll(null);
		Host.Run(5f);
		Assert.Equal(15f, enemy.transform.position.z, 3);

		game.hud.gameObject.SendMessage("OnShieldBtnPressed");
		Assert.False(game.hud.shieldButton.collider.enabled);
		game.look.OnBeginPressed();
		// After the shield is used, beginning the stage and reaching seven kills re-enable its
		// button within 0.05 s.
		Constants.KIll_count_dragons = 7;
		Host.Run(0.05f);
		Assert.True(game.hud.shieldButton.collider.enabled);

		game.switcher.enabled = false;
		game.result.OnNext();
		Assert.Equal(Constants.Android_Scene.LEVELFAILCOMPLETE, Constants.Current_Scene);
		Assert.False(game.managers[1].gameObject.activeSelf);
	}
}
