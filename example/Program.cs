// The start: does the engine's and the scene's part for one level, then asks for an ad.
// Usage: dotnet run --project example -- example/<level>.json [timesPlayed]
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
		EnemySpawnManager manager = BuildScene(JsonSerializer.Deserialize<LevelData>(File.ReadAllText(args[0]), options));
		bool completed = false;
		EnemySpawnManager.OnLevelCompleted += () => completed = true;
		manager.gameObject.SetActive(true);
		manager.player.gameObject.SetActive(true);
		// The player's gun: 50 damage to the first active enemy each second.
		float nextShot = 0;
		while (!completed && !manager.player.isPlayerDead() && Time.time < 300)
		{
			Engine.Step(0.1f);
			EnemyScript target = UnityEngine.Object.FindObjectsOfType<EnemyScript>().FirstOrDefault();
			if (target != null && Time.time >= nextShot)
			{
				target.setDamage(50);
				nextShot = Time.time + 1;
			}
		}
		Console.WriteLine(completed ? "Level completed" : manager.player.isPlayerDead() ? "Level lost: the player is dead" : "Time is up");
		PreferenceManager.NumberOfTimesGameIsPlayed = args.Length > 1 ? int.Parse(args[1]) : 1;
		AdManager.RequestMopubContent();
		AdManager.ShowMopubContent();
		AdManager.ShowPHContent(AdManager.PH_LEVELCOMPLETE);
	}

	// The scene, inactive: spawn points of both missions, the five enemy prefabs, HUD, player and
	// the object tagged UpsightManager.
	public static EnemySpawnManager BuildScene(LevelData level)
	{
		LMC.currentLevelData = level;
		GameObject managerObject = new GameObject("EnemySpawnManager");
		managerObject.SetActive(false);
		EnemySpawnManager manager = managerObject.AddComponent<EnemySpawnManager>();
		manager.SADlevelPositionData = new[] { positions(false) };
		manager.PABlevelPositionData = new[] { positions(true) };
		manager.levelCompleteOrBossShowDelay = 2;
		manager.simpleSoldierPrefab = prefab<EnemySoldierScript>("Soldier");
		manager.simpleSoldierPrefab.gameObject.AddComponent<AudioSource>();
		manager.commandoPrefab = prefab<EnemyCommandoScript>("Commando");
		manager.humVPrefab = prefab<EnemyHUMVScript>("HUMV");
		manager.tankPrefab = prefab<EnemyTankScript>("Tank");
		manager.helicopterPrefab = prefab<EnemyCopterScript>("Copter");
		manager.hud = new GameObject("HUD").AddComponent<HudScript>();
		GameObject playerObject = new GameObject("Player");
		playerObject.SetActive(false);
		manager.player = playerObject.AddComponent<PlayerScript>();
		manager.player.spawnManager = manager;
		new GameObject("UpsightManager") { tag = "UpsightManager" }.AddComponent<UpsightAdmanager>();
		return manager;
	}

	static LevelPositionData positions(bool pointAtoB)
	{
		return new LevelPositionData
		{
			SoldierSpawnPointParent = points("Soldier", 0, pointAtoB),
			TankSpawnPointParent = points("Tank", 10, pointAtoB),
			CopterSpawnPointParent = points("Copter", 20, pointAtoB)
		};
	}

	// Three points at x, z = 0 to 2. In point-A-to-B they are s0..s2 under Start, with the exits
	// e0..e2 under Exit, 30 further on z.
	static GameObject points(string kind, float x, bool pointAtoB)
	{
		GameObject parent = new GameObject(kind + "Points");
		GameObject start = pointAtoB ? point("Start", default, parent) : parent;
		GameObject exit = pointAtoB ? point("Exit", default, parent) : null;
		for (int i = 0; i < 3; i++)
		{
			point((pointAtoB ? "s" : kind) + i, new Vector3(x, 0, i), start);
			if (pointAtoB)
			{
				point("e" + i, new Vector3(x, 0, i + 30), exit);
			}
		}
		return parent;
	}

	static GameObject point(string name, Vector3 position, GameObject parent)
	{
		GameObject point = new GameObject(name);
		point.transform.position = position;
		point.transform.SetParent(parent.transform);
		return point;
	}

	static T prefab<T>(string name) where T : EnemyScript, new()
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		prefab.AddComponent<EnemyAnimScript>();
		return prefab.AddComponent<T>();
	}
}
