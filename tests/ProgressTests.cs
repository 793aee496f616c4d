/*
 * Checks that each saved progress value reads back after it is written: the level number, cash and
 * coin balances, per-gun capacity with its cap, experience with its level thresholds, and the game
 * close time.
 */
using System;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void SavedLevelBalancesGunStatsExperienceAndCloseTimeReadBack()
	{
		Assert.Equal(1, PreferenceManager.getLevelNumber());
		PreferenceManager.setLevelNumber(7);
		Assert.Equal(7, PreferenceManager.getLevelNumber());
		PreferenceManager.incrementPlayerCash(300);
		PreferenceManager.decrementPlayerCoins(4);
		// Cash starts at 1200 and coins at 24, so adding 300 gives 1500 and taking 4 gives 20.
		Assert.Equal(1500, PreferenceManager.getPlayerCash());
		Assert.Equal(20, PreferenceManager.getPlayerCoins());

		// Capacity of gun 0 runs from 40 below a maximum of 80: a step that would reach it is dropped.
		PreferenceManager.upgradeAirGunCapacity(0, 30);
		Assert.Equal(70, PreferenceManager.getAirGunCapacity(0));
		PreferenceManager.upgradeAirGunCapacity(0, 10);
		Assert.Equal(70, PreferenceManager.getAirGunCapacity(0));
		Assert.Equal(PreferenceManager.BASE_AIR_GUN_CAPACITY_3, PreferenceManager.getAirGunCapacity(2));

		PreferenceManager.XP_DETAILS details = PreferenceManager.addXP(60);
		Assert.Equal(2, details.level);
		Assert.Equal(44, details.xp);
		Assert.Equal(40, details.xpLimit);
		while (details.level < 100) details = PreferenceManager.addXP(70000);
		Assert.Equal(64872 + 288 * 5, details.xpLimit);
		details = PreferenceManager.addXP(70000);
		Assert.Equal(101, details.level);
		Assert.Equal(64872 + 288 * 5 * 2, details.xpLimit);

		// The close time reads DateTime.MinValue until it is first saved, and afterwards lies
		// within two seconds of now.
		Assert.Equal(DateTime.MinValue, PreferenceManager.getGameCloseTime());
		PreferenceManager.setGameCloseTime();
		Assert.InRange((DateTime.Now - PreferenceManager.getGameCloseTime()).TotalSeconds, 0, 2);
	}
}
