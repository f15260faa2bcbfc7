/*
 * Runs the level scenes for many simulated seconds and counts spawned objects by their clone names
 * to check the spawners. It covers one spawner per level scene, the phase timings in InfoData, the
 * single boss, the pause while the stage has ended, and which power-ups drop in each phase. Tests
 * that change InfoData's static tables restore them in finally, because those tables outlive the
 * test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SpawnerTests : GameTest
{
	/// <summary>
	/// Scenes 0 to 8 are loaded in turn. spawners[i] must appear once in scene i + 1 and nowhere
	/// else, so scenes 0 and 8 hold none of them; for example, spawners[2] is found only in scene
	/// 3.
	/// </summary>
	static void AssertOneSpawnerPerLevel(params Type[] spawners)
	{
		for(int level = 0; level <= 8; level++)
		{
			Program.LoadLevel(level);
			Engine.Frame(0.02f);
			for(int i = 0; i < spawners.Length; i++)
				Assert.Equal(i + 1 == level ? 1 : 0, Object.FindObjectsOfType(spawners[i]).Length);
		}
	}

	[Fact]
	public void EachLevelSceneGetsItsEnemySpawner()
	{
		AssertOneSpawnerPerLevel(typeof(SpawnObjectsLevel1), typeof(SpawnObjectsLevel2), typeof(SpawnObjectsLevel3), typeof(SpawnObjectsLevel4), typeof(SpawnObjectsLevel5), typeof(SpawnObjectsLevel6), typeof(SpawnObjectsLevel7));
	}

	[Fact]
	public void EachLevelSceneGetsItsPowerUpSpawner()
	{
		AssertOneSpawnerPerLevel(typeof(SpawnPowerUps), typeof(SpawnPowerUps2), typeof(SpawnPowerUps3), typeof(SpawnPowerUps4), typeof(SpawnPowerUps5), typeof(SpawnPowerUps6), typeof(SpawnPowerUps7));
	}

	/// <summary>
	/// At 69 s the second demon kind must have appeared but no boss yet; by 89 s there must be
	/// exactly one boss, and ResetPosition.boss must be set.
	/// </summary>
	[Fact]
	public void WavesFollowThePhasesAndTheBossComesOnceAfterItsTime()
	{
		Program.LoadLevel(1);
		Run(24);
		// Every 3 s in A1; the second kind's -1 keeps it off until A2.
		Assert.InRange(Count("DemonLevel1(Clone)"), 7, 8);
		Assert.Equal(0, Count("DemonLevel2(Clone)"));
		Run(45);
		Assert.True(Count("DemonLevel2(Clone)") > 0);
		Assert.Equal(0, Count("Boss1(Clone)"));
		Run(20);
		Assert.Equal(1, Count("Boss1(Clone)"));
		Assert.True(ResetPosition.boss);
	}

	/// <summary>
	/// The boss time is moved to 10 s. The test expects no boss 0.5 s before A3 begins and exactly
	/// one by 0.5 s after it.
	/// </summary>
	[Fact]
	public void TheBossWaitsForTheLastPhase()
	{
		float bossTime = InfoData.spawnTimesBosses[0];
		InfoData.spawnTimesBosses[0] = 10;
		try
		{
			Program.LoadLevel(1);
			Run(InfoData.timeZones["A3"] - 0.5f);
			Assert.Equal(0, Count("Boss1(Clone)"));
			Run(1);
			Assert.Equal(1, Count("Boss1(Clone)"));
		}
		finally
		{
			InfoData.spawnTimesBosses[0] = bossTime;
		}
	}

	/// <summary>
	/// 30 s with endStage set must leave no clone at all. After it is cleared, 3.1 s must give
	/// exactly one level-1 demon, so the ended stretch must not build up spawns.
	/// </summary>
	[Fact]
	public void NothingSpawnsWhileTheStageHasEnded()
	{
		Program.LoadLevel(1);
		Quit.endStage = true;
		Run(30);
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(GameObject)), o => o.name.EndsWith("(Clone)"));
		Quit.endStage = false;
		Run(3.1f);
		Assert.Equal(1, Count("DemonLevel1(Clone)"));
	}

	[Fact]
	public void Level6LoadsItsF4Intervals()
	{
		// The F3 row is replaced for this run and put back in finally. IceLevel2 clones counted
		// 0.5 s before F4 must have grown 4.5 s into F4.
		float[] f3 = InfoData.levelData6["F3"];
		InfoData.levelData6["F3"] = new float[] { 2, -1, 0, 25, 20, 18, 15, 12, 10 };
		try
		{
			Program.LoadLevel(6);
			Run(InfoData.timeZones["F4"] - 0.5f);
			int beforeF4 = Count("IceLevel2(Clone)");
			Run(5);
			Assert.True(Count("IceLevel2(Clone)") > beforeF4);
		}
		finally
		{
			InfoData.levelData6["F3"] = f3;
		}
	}

	[Fact]
	public void PowerUpsDropInTheirPhases()
	{
		string[] kinds = { "LineNumberPowerUp(Clone)", "LineEnhance(Clone)", "ImbaLinePoweUp(Clone)", "HatchDragonPowerUp(Clone)", "Armageddon(Clone)", "Invincibility(Clone)" };
		string[] lateZones = { "A3", "B3", "C3", "D3", "E3", "F3", "G3" };
		for(int level = 1; level <= 7; level++)
		{
			// Each stage drops what the last one dropped; one more kind joins in the late phase.
			int early = Math.Min(level + 1, 6);
			Program.LoadLevel(level);
			Run(InfoData.timeZones[lateZones[level - 1]] - 0.5f);
			// Counted 0.5 s before the late zone; the next 26.5 s end 26 s into it.
			int[] before = kinds.Select(Count).ToArray();
			Run(26.5f);
			for(int k = 0; k < kinds.Length; k++)
			{
				// Kinds below early must already exist, kinds below early + 1 must grow during the
				// window, and the rest must not appear or grow.
				Assert.True(k < early == before[k] > 0, "level " + level + " early " + kinds[k]);
				Assert.True(k < early + 1 == Count(kinds[k]) > before[k], "level " + level + " late " + kinds[k]);
			}
		}
	}
}
