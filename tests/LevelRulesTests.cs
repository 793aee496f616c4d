/*
 * Checks AsLevelManager's fixed rules for level 10: enemy counts and health, the spawned ids, the
 * stage bonus threshold and the range of completion cash.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelRulesTests
{
	public LevelRulesTests() { Host.Reset(); Constants.reset(); }

	[Fact]
	public void LevelTenCountsHealthShipSpawnOrderAndRewards()
	{
		var manager = new AsLevelManager(10);

		// 7+10/3, 2+10/4, 1+10/6, 1+10/7, 1+10/8, then the ship; types 5 and 6 are locked.
		Assert.Equal(new[] { 10, 4, 2, 2, 2, -1, -1, 1 }, new[] { 0, 1, 2, 3, 4, 5, 6, 7 }.Select(manager.getEnemyCount));
		// 10 + 4 + 2 + 2 + 2 + 1 = 21; the two locked types, counted as -1, add nothing.
		Assert.Equal(21, manager.getTotalEnemies());
		Assert.Equal(21, Constants.totalEnemies);
		Assert.Equal(40.9f, manager.getEnemyHealth(0), 3);
		Assert.Equal(40f, manager.getEnemyHealth(7));
		Assert.True(manager.IsShipLevel());

		var seen = new Dictionary<int, int>();
		for (int i = 0; i < 21; i++)
		{
			int id = manager.generateEnemyId();
			seen[id] = seen.GetValueOrDefault(id) + 1;
		}
		// Once all 21 ids are drawn, the 22nd call gives -1.
		Assert.Equal(-1, manager.generateEnemyId());
		Assert.Equal(10, seen[0]);
		Assert.Equal(1, seen[7]);

		Assert.Equal(8, manager.calculateStagebonus(70f));
		Assert.Equal(6, manager.calculateStagebonus(69f));

		Constants.kill_count_classic1 = 10;
		int cash = manager.calculateStageCompletionCash();
		// (int)(0.5..0.7 * 409) * 2 plus the ship's 40
		Assert.InRange(cash, 2 * 204 + 40, 2 * 286 + 40);
		Assert.Equal(0, (cash - 40) % 2);
	}
}
