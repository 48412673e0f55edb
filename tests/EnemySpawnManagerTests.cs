using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests run one at a time, each on a new scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EnemySpawnManagerTests
{
	private const LevelData.MissionType SAD = LevelData.MissionType.StandAndDeliver;
	private const LevelData.MissionType PAB = LevelData.MissionType.PointAtoB;
	private StringWriter log = new StringWriter();

	public EnemySpawnManagerTests()
	{
		Engine.Clear();
		LMC.gameplayOver = LMC.isTestMode = false;
		LMC.g_enemiesEscaped = LMC.totalEnemyUnitsInScene = 0;
		Console.SetOut(log);
	}

	// One enemy spawns each second after a start delay of 1; health 50.
	private static LevelData level(LevelData.MissionType mission, int[] counts, float speed = 0)
	{
		EnemyData data = new EnemyData { health = 50, speed = speed };
		return new LevelData { missionType = mission, enemyCount = counts, enemyData = new[] { data, data, data, data, data }, levelTime = counts.Sum(), startDelay = 1, PABEscapeCount = 2 };
	}

	private static EnemySpawnManager start(LevelData level)
	{
		EnemySpawnManager manager = Program.BuildScene(level);
		manager.gameObject.SetActive(true);
		manager.player.gameObject.SetActive(true);
		return manager;
	}

	private static void run(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.1f)
		{
			Engine.Step(0.1f);
		}
	}

	private string[] lines(string part)
	{
		return log.ToString().Split('\n').Where(l => l.Contains(part)).ToArray();
	}

	[Fact]
	public void StartingALevelCountsItsEnemiesAndMarksTheUnitType()
	{
		LevelData gangsters = level(SAD, new[] { 1, 1, 1, 1, 1 });
		gangsters.unitType = LMC.UnitType.Gangster;
		EnemySpawnManager manager = start(gangsters);
		Assert.Equal(5, LMC.g_enemyUnitsRemaining);
		Assert.All(new EnemyScript[] { manager.simpleSoldierPrefab, manager.commandoPrefab, manager.humVPrefab, manager.tankPrefab },
			prefab => Assert.Equal(LMC.EnemyClass.Gangster, prefab.animScript.eClass));
	}

	[Fact]
	public void TestModeTakesTheLevelFromTheInspector()
	{
		LevelData inspectorLevel = level(SAD, new[] { 3, 0, 0, 0, 0 });
		EnemySpawnManager manager = Program.BuildScene(level(SAD, new[] { 1, 0, 0, 0, 0 }));
		manager.lvlData = inspectorLevel;
		LMC.isTestMode = true;
		manager.gameObject.SetActive(true);
		Assert.Same(inspectorLevel, LMC.currentLevelData);
		Assert.Equal(3, LMC.g_enemyUnitsRemaining);
	}

	[Fact]
	public void StandAndDeliverSpawnsEveryEnemyRoundRobinAndCompletesAfterTheLastKill()
	{
		int completions = 0;
		EnemySpawnManager.OnLevelCompleted += () => completions++;
		start(level(SAD, new[] { 4, 1, 1, 1, 1 }));
		run(12);
		Assert.Equal(4, lines("Soldier(Clone) spawned").Length);
		Assert.Equal(8, lines("spawned").Length);
		// Soldiers and commandos share the soldier points at x 0, children z 0 to 2 in order.
		Assert.Equal(new[] { "(0, 0, 0)", "(0, 0, 1)", "(0, 0, 2)", "(0, 0, 0)", "(0, 0, 1)" }, lines("spawned at (0,").Select(l => l.Substring(l.IndexOf(" at ") + 4)));
		foreach (EnemyScript enemy in UnityEngine.Object.FindObjectsOfType<EnemyScript>())
		{
			enemy.setDamage(50);
		}
		Assert.Single(lines("GA event: Level1:EnemyKilled8"));
		run(1.5f);
		Assert.Equal(0, completions);
		run(1);
		Assert.Equal(1, completions);
		run(1);
		Assert.Equal(1, completions);
	}

	[Fact]
	public void PointAtoBSendsEachEnemyToItsPairedExitAndIsLostByEscapes()
	{
		EnemySpawnManager manager = start(level(PAB, new[] { 1, 0, 0, 0, 0 }, 10));
		run(5.5f);
		Assert.All(lines("spawned"), l => Assert.Matches(@"at \(0, 0, (\d)\) heading for \(0, 0, 3\1\)", l));
		Assert.Single(lines("HUD: enemies remaining 1, escaped 1 of 2"));
		Assert.Single(lines("GA event: Level1:EnemyEscaped2"));
		Assert.True(manager.player.isPlayerDead());
		int spawned = lines("spawned").Length;
		run(5);
		Assert.Equal(spawned, lines("spawned").Length);
	}

	[Fact]
	public void PointAtoBHoldsTwelveUnitsInTheScene()
	{
		start(level(PAB, new[] { 0, 0, 20, 0, 0 }));
		run(16);
		Assert.Equal(12, UnityEngine.Object.FindObjectsOfType<EnemyScript>().Length);
		UnityEngine.Object.FindObjectsOfType<EnemyScript>()[0].setDamage(50);
		Assert.Equal(11, LMC.totalEnemyUnitsInScene);
		run(1.5f);
		Assert.Equal(12, UnityEngine.Object.FindObjectsOfType<EnemyScript>().Length);
	}

	[Fact]
	public void GenerateSADEnemyIdGivesEachTypeItsCountThen404()
	{
		SADLevelManager manager = new SADLevelManager(level(SAD, new[] { 2, 0, 1, 0, 3 }));
		int[] ids = Enumerable.Range(0, 6).Select(i => manager.generateSADEnemyId()).ToArray();
		Assert.Equal(new[] { 0, 0, 2, 4, 4, 4 }, ids.OrderBy(id => id));
		Assert.Equal(404, manager.generateSADEnemyId());
	}

	[Fact]
	public void ADisabledManagerGetsNoEnemyEvents()
	{
		EnemySpawnManager manager = start(level(SAD, new[] { 1, 0, 0, 0, 0 }));
		run(1.5f);
		manager.gameObject.SetActive(false);
		UnityEngine.Object.FindObjectsOfType<EnemyScript>().Single().setDamage(50);
		Assert.Empty(lines("EnemyKilled"));
		Assert.False(LMC.gameplayOver);
	}
}
