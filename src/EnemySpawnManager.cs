/*
 * Drives enemy spawning for one level in either the stand-and-deliver or the point-A-to-B mission
 * type. Awake reads the level data from LMC, builds the level managers, sets the remaining-enemy
 * count and the spawn interval, fills one object pool per enemy prefab, and caches spawn points
 * from the scene hierarchy. startSpawning must run after Awake: it starts the coroutine for the
 * mission type, which repeatedly asks SADLevelManager for an enemy id and spawns that pooled
 * prefab at the next round-robin point. Static LMC state (gameplayOver, escape and remaining
 * counters) ties the enemy event handlers to the coroutines, and OnLevelCompleted is raised when
 * every enemy is killed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawnManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by the level data's SADLevelPosition or PABLevelPosition value in saveSpawnPoints,
	/// so each entry describes one spawn layout.
	/// </summary>
	public LevelPositionData[] SADlevelPositionData;
	public LevelPositionData[] PABlevelPositionData;
	/// <summary>
	/// Seconds to wait after the final kill before showLevelComplete runs; the spawn coroutines
	/// also wait this long after their loop ends.
	/// </summary>
	public float levelCompleteOrBossShowDelay;

	public EnemySoldierScript simpleSoldierPrefab;
	public EnemyCommandoScript commandoPrefab;
	public EnemyHUMVScript humVPrefab;
	public EnemyTankScript tankPrefab;
	public EnemyCopterScript helicopterPrefab;
	public GameObject LevelCompleteFailPrefab;

	private LevelManager levelManagerScript;


	/// <summary>
	/// Only the generic spawnRoutine uses this initial wait; the mission routines wait startDelay
	/// from the level data instead.
	/// </summary>
	private float mStartSpawnDelay = 3f;
	/// <summary>
	/// Replaced in Awake with levelTime divided by the total enemy count, which spreads spawns
	/// across the level time. For example, 120 seconds and 40 enemies gives one spawn every 3
	/// seconds.
	/// </summary>
	private float spawnTimer = 1f;
	

	
	private List<GameObject> soldierStartSpawnPointList;
	private List<GameObject> tankStartSpawnPointList;
	private List<GameObject> copterStartSpawnPointList;
	
	private List<GameObject> soldierExitSpawnPointList;
	private List<GameObject> tankExitSpawnPointList;
	private List<GameObject> copterExitSpawnPointList;
	
	public LevelData lvlData;
	
	public HudScript hud;

	private SADLevelManager sadLvlManager;

	public static event Action OnLevelCompleted;

	/// <summary>
	/// Round-robin cursors into the matching spawn point lists, advanced once per spawn.
	/// </summary>
	private int spc; // simple soldier point count
	private int tpc; // tank point count
	private int cpc; // copter point count
	
	private int espc; // exit simple soldier point count
	private int etpc; // exit tank point count
	private int ecpc; // exit copter point count
	
	public PlayerScript player;

	private void OnEnable ()
	{
		// Static events, so removing the handlers in OnDisable keeps a disabled or destroyed
		// manager from being called by later enemies.
		EnemyScript.OnEnemyExit += 	enemyExitPAB;
		EnemyScript.OnEnemyKilled += enemyKilled;
	}
	
	private void OnDisable ()
	{
		EnemyScript.OnEnemyExit -= 	enemyExitPAB;
		EnemyScript.OnEnemyKilled -= enemyKilled;
	}

	private void enemyExitPAB ()
	{
		// Escapes are counted only while gameplay is running, so enemies leaving after a win or
		// loss do not change the count.
		if(!LMC.gameplayOver)
		{
			LMC.g_enemiesEscaped++;
			// For example, Selected_Level 3 after the second escape sends the design event
			// "Level3:EnemyEscaped2".
			GA.API.Design.NewEvent ("Level" + Constants.Selected_Level + ":EnemyEscaped" + LMC.g_enemiesEscaped);

			// Returning here after a player death skips both the loss check and the HUD update.
			if (player.isPlayerDead()) {
				return;
			}
			
			// Reaching the limit ends the mission as a loss. The player takes enough damage to die
			// and gameplayOver is set; with PABEscapeCount 5, the fifth escape does this.
			if (LMC.g_enemiesEscaped >= LMC.currentLevelData.PABEscapeCount)
			{
				player.setDamage(999999f);
				LMC.gameplayOver = true;
				// reached the maximum escapees
				// you lose!
			}

			hud.updateHUD();
		}
	}

	private void enemyKilled ()
	{
		// Kills equal the total minus the units still remaining. For example, 20 total with 15
		// remaining logs "EnemyKilled5". This event is sent even after gameplay is over.
		int killCount = getLevelManager().getTotalEnemies() - LMC.g_enemyUnitsRemaining;
		GA.API.Design.NewEvent ("Level" + Constants.Selected_Level + ":EnemyKilled" + killCount);

		if(!LMC.gameplayOver)
		{
			if(LMC.g_enemyUnitsRemaining <= 0)
			{
				// Invoke looks the method up by its name string, so renaming showLevelComplete
				// breaks this without a compile error. Setting gameplayOver keeps the spawn
				// coroutines from raising OnLevelCompleted a second time.
				Invoke("showLevelComplete",levelCompleteOrBossShowDelay);
				LMC.gameplayOver = true;
			}
		}
	}

	
	
	
	// Use this for initialization
	void Awake ()
	{
		// In test mode the inspector's lvlData replaces the shared level data. This has to happen
		// first because every step below reads LMC.currentLevelData.
		if(LMC.isTestMode)
		{
			LMC.currentLevelData=lvlData;
		}

		sadLvlManager=new SADLevelManager(LMC.currentLevelData);
		levelManagerScript=new LevelManager(sadLvlManager);
		LMC.g_enemyUnitsRemaining=sadLvlManager.getTotalEnemies();

		spawnTimer = LMC.currentLevelData.levelTime / sadLvlManager.getTotalEnemies();

		// Pools must exist before startSpawning runs, because every spawn draws from them.
		createPools();
		
		switch(LMC.currentLevelData.missionType)
		{
			case LevelData.MissionType.StandAndDeliver:
				saveSpawnPoints(LMC.currentLevelData.SADLevelPosition);
				
				break;
				
			case LevelData.MissionType.PointAtoB:
				saveSpawnPoints(LMC.currentLevelData.PABLevelPosition);
				break;
		}
	}

	/// <summary>
	/// The enemy class is set on the prefabs before their pools are filled. The helicopter prefab
	/// keeps whatever class it already has.
	/// </summary>
	void createPools()
	{
		// dynamic unit assignments
		// cop, gangster
	
		if (LMC.currentLevelData.unitType == LMC.UnitType.Cop)
		{
			simpleSoldierPrefab.animScript.eClass = LMC.EnemyClass.Cop;
			commandoPrefab.animScript.eClass = LMC.EnemyClass.Cop;
			humVPrefab.animScript.eClass = LMC.EnemyClass.Cop;
			tankPrefab.animScript.eClass = LMC.EnemyClass.Cop;
		}
		else
		{
			simpleSoldierPrefab.animScript.eClass = LMC.EnemyClass.Gangster;
			commandoPrefab.animScript.eClass = LMC.EnemyClass.Gangster;
			humVPrefab.animScript.eClass = LMC.EnemyClass.Gangster;
			tankPrefab.animScript.eClass = LMC.EnemyClass.Gangster;
		}

		// The enemyCount indices give the id mapping the spawn switches use: 0 soldier, 1
		// commando, 2 HUMV, 3 helicopter, 4 tank.
		ObjectPool.CreatePool<EnemySoldierScript> (simpleSoldierPrefab, LMC.currentLevelData.enemyCount[0]);
		ObjectPool.CreatePool<EnemyCommandoScript> (commandoPrefab, LMC.currentLevelData.enemyCount[1]);
		ObjectPool.CreatePool<EnemyHUMVScript> (humVPrefab, LMC.currentLevelData.enemyCount[2]);
		ObjectPool.CreatePool<EnemyCopterScript> (helicopterPrefab, LMC.currentLevelData.enemyCount[3]);
		ObjectPool.CreatePool<EnemyTankScript> (tankPrefab, LMC.currentLevelData.enemyCount[4]);
	}

	
	
	//--This function is called from playerscript to start spawning process
	public void startSpawning()
	{
		switch(LMC.currentLevelData.missionType)
		{
			case LevelData.MissionType.StandAndDeliver:
				// Coroutines are started by name string; renaming SADSpawnRoutine or
				// PointAtoBSpawnRoutine breaks this without a compile error.
				StartCoroutine("SADSpawnRoutine");
				break;
				
			case LevelData.MissionType.PointAtoB:
				StartCoroutine("PointAtoBSpawnRoutine");
				break;
		}
	}
	
	
	//--Coroutine for spawning the objects
	private IEnumerator spawnRoutine()
	{
		// Unlike the mission routines, this one picks a new random gap after each spawn.
		yield return new WaitForSeconds(mStartSpawnDelay);
		while (LMC.g_enemyUnitsRemaining > 0)
		{
			// check if unit is free on assigned scriptable object
			// if free check which node is needed
			// call spawn on that node
			if (!Methods.isPaused())
			{
				spawnEnemy(levelManagerScript.generateEnemySpawnId());
				// A random integer divided by 100 gives a gap of roughly 3.00 to 5.50 seconds; for
				// example, 412 gives 4.12 seconds.
				spawnTimer = Methods.getRandomNumber(300, 550)/100.0f;
			}
			yield return new WaitForSeconds(spawnTimer);
		}
		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		// The last kill has already set gameplayOver and invoked showLevelComplete.
		if (OnLevelCompleted != null && !LMC.gameplayOver)
		{
			OnLevelCompleted();
		}
	}

	/// <summary>
	/// Runs from the Invoke in enemyKilled and raises the event only when it has at least one
	/// subscriber.
	/// </summary>
	private void showLevelComplete ()
	{
		if (OnLevelCompleted != null)
		{
			OnLevelCompleted();
		}
	}

	//--Coroutine for spawning the objects
	private IEnumerator SADSpawnRoutine()
	{
		yield return new WaitForSeconds(LMC.currentLevelData.startDelay);
		while (LMC.g_enemyUnitsRemaining > 0)
		{
			// check if unit is free on assigned scriptable object
			// if free check which node is needed
			// call spawn on that node
			if (!Methods.isPaused())
			{
				// While the game is paused no enemy spawns, but the loop still waits spawnTimer
				// before checking again.
				spawnEnemy(sadLvlManager.generateSADEnemyId());
			}
			yield return new WaitForSeconds(spawnTimer);
		}
		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		// The last kill has already set gameplayOver and invoked showLevelComplete.
		if (OnLevelCompleted != null && !LMC.gameplayOver)
		{
			OnLevelCompleted();
		}
	}
	
	private IEnumerator PointAtoBSpawnRoutine()
	{
		yield return new WaitForSeconds(LMC.currentLevelData.startDelay);
		// This loop has no exit, so it runs until the GameObject is deactivated or destroyed, or
		// the coroutine is stopped by name.
		while (true)
		{
			// No more than 12 tracked units are allowed in the scene at once, and spawning stops
			// as soon as gameplayOver is set.
			if (!Methods.isPaused() && !LMC.gameplayOver && LMC.totalEnemyUnitsInScene < 12)
			{
				int enemyId = sadLvlManager.generatePABEnemyId();
				spawnEnemy(enemyId);
				// Ids 404 and -1 spawn nothing in this mission type, so only real spawns raise the
				// in-scene count.
				if (enemyId != 404 && enemyId != -1)
				{
					LMC.totalEnemyUnitsInScene++;
				}
			}
			yield return new WaitForSeconds(spawnTimer);
		}
	}

	//--Function that spawns the object 
	private void spawnEnemy(int pEnemyType)
	{
		switch(LMC.currentLevelData.missionType)
		{
			case LevelData.MissionType.StandAndDeliver:
				spawnEnemySAD(pEnemyType);
				break;
				
			case LevelData.MissionType.PointAtoB:
				spawnEnemyPAB(pEnemyType);
				break;
		}
	}
	
	private void spawnEnemySAD(int pEnemyType)
	{

		// 404 means no enemy this tick and returns before the switch runs.
		if (pEnemyType == 404)
		{
			return;
		}
		
		switch (pEnemyType)
		{
			case 0:
				EnemySoldierScript esoldier = ObjectPoolExtensions.Spawn<EnemySoldierScript> (simpleSoldierPrefab, getSoldierStartFixedSpawnPoint ());
				esoldier.playStepSound();
				esoldier.onSoldierSpawnSAD(sadLvlManager.getEnemyData(0));
				break;
			case 1:
				EnemyCommandoScript ecommando = ObjectPoolExtensions.Spawn<EnemyCommandoScript> (commandoPrefab, getSoldierStartFixedSpawnPoint ());
				ecommando.onRocketSpawnSAD (sadLvlManager.getEnemyData (1));
				break;
			case 2:
				EnemyHUMVScript ehumv = ObjectPoolExtensions.Spawn<EnemyHUMVScript> (humVPrefab, getTankStartFixedSpawnPoint ());
					ehumv.onHUMVSpawnSAD(sadLvlManager.getEnemyData(2));
				break;
			case 4:
				EnemyTankScript etank = ObjectPoolExtensions.Spawn<EnemyTankScript> (tankPrefab, getTankStartFixedSpawnPoint ());
					etank.onTankSpawnSAD(sadLvlManager.getEnemyData(4));
				break;
			case 3:
				EnemyCopterScript ecopter = ObjectPoolExtensions.Spawn<EnemyCopterScript> (helicopterPrefab, getCopterStartFixedSpawnPoint ());
				ecopter.onCopterSpawnSAD(sadLvlManager.getEnemyData(3));
				break;
			case -1:
				// A squad spawns each of its member ids through spawnEnemy. It stops early once
				// Constants.totalSpawn is greater than the level's total enemies.
				int[] squadList = levelManagerScript.getEnemySquad ();
				for (int i = 0; i < squadList.Length; ++i)
				{
					if (Constants.totalSpawn > levelManagerScript.getCurrentLevelTotalEnemies ())
					{
						return;
					}
					spawnEnemy (squadList [i]);
				}
				break;
			default:
				break;
		}
	}
	
	private void spawnEnemyPAB(int pEnemyType)
	{
		if (pEnemyType == 404)
		{
			return;
		}
		
		switch (pEnemyType)
		{
			case 0:
				EnemySoldierScript esoldier = ObjectPoolExtensions.Spawn<EnemySoldierScript> (simpleSoldierPrefab, getSoldierStartFixedSpawnPoint ());
				esoldier.playStepSound();
				esoldier.onSoldierSpawnPAB (sadLvlManager.getEnemyData (0), getSoldierExitFixedSpawnPoint ());
				break;
			case 1:
				EnemyCommandoScript ecommando = ObjectPoolExtensions.Spawn<EnemyCommandoScript> (commandoPrefab, getSoldierStartFixedSpawnPoint ());
				// Start and exit points are built as equal-length pairs, and each soldier or
				// commando spawn advances both cursors once. As a result, start point sN is always
				// paired with exit point eN; the same holds for vehicles and copters.
				ecommando.onRocketSpawnPAB (sadLvlManager.getEnemyData (1), getSoldierExitFixedSpawnPoint ());
				break;
			case 2:
				EnemyHUMVScript ehumv = ObjectPoolExtensions.Spawn<EnemyHUMVScript> (humVPrefab,getTankStartFixedSpawnPoint ());
					ehumv.onHUMVSpawnPAB(sadLvlManager.getEnemyData(2), getTankExitFixedSpawnPoint ());
				break;
			case 4:
				EnemyTankScript etank = ObjectPoolExtensions.Spawn<EnemyTankScript> (tankPrefab,getTankStartFixedSpawnPoint ());
					etank.onTankSpawnPAB(sadLvlManager.getEnemyData(4), getTankExitFixedSpawnPoint ());
				break;
			case 3:
				EnemyCopterScript ecopter = ObjectPoolExtensions.Spawn<EnemyCopterScript> (helicopterPrefab,getCopterStartFixedSpawnPoint ());
				ecopter.onCopterSpawnPAB(sadLvlManager.getEnemyData(3), getCopterExitFixedSpawnPoint ());
				break;
			// Squads are not spawned in point-A-to-B missions.
			case -1:
				break;
				
			default:
				break;
		}
	}
	
	
	// fixed spawn points
	private Vector3 getSoldierStartFixedSpawnPoint ()
	{
		// The cursor wraps before it is used, which keeps the index in range. With 3 points the
		// sequence is 0, 1, 2, 0. An empty list throws here.
		if (spc == soldierStartSpawnPointList.Count)
		{
			spc = 0;
		}
		return soldierStartSpawnPointList [spc++].transform.position;
	}
	
	private Vector3 getTankStartFixedSpawnPoint ()
	{
		if (tpc == tankStartSpawnPointList.Count)
		{
			tpc = 0;
		}
		return tankStartSpawnPointList [tpc++].transform.position;
	}
	
	
	private Vector3 getCopterStartFixedSpawnPoint ()
	{
		if (cpc == copterStartSpawnPointList.Count)
		{
			cpc = 0;
		}
		return copterStartSpawnPointList [cpc++].transform.position;
	}
	
	// fixed spawn points
	private Transform getSoldierExitFixedSpawnPoint ()
	{
		if (espc == soldierExitSpawnPointList.Count)
		{
			espc = 0;
		}
		return soldierExitSpawnPointList [espc++].transform;
	}
	
	private Transform getTankExitFixedSpawnPoint ()
	{
		if (etpc == tankExitSpawnPointList.Count)
		{
			etpc = 0;
		}
		return tankExitSpawnPointList [etpc++].transform;
	}
	
	
	private Transform getCopterExitFixedSpawnPoint ()
	{
		if (ecpc == copterExitSpawnPointList.Count)
		{
			ecpc = 0;
		}
		return copterExitSpawnPointList [ecpc++].transform;
	}
	
	
	
	
	/// <summary>
	/// lvlPos selects the layout entry; an index outside the mission type's array throws.
	/// </summary>
	void saveSpawnPoints(int lvlPos)
	{
		switch(LMC.currentLevelData.missionType)
		{
			case LevelData.MissionType.StandAndDeliver:
				SADSavePoint(lvlPos);
				break;
				
			case LevelData.MissionType.PointAtoB:
				PABSavePoint(lvlPos);
				break;
		}
	}
	
	
	void SADSavePoint(int lvlPos)
	{
		soldierStartSpawnPointList = new List<GameObject> ();
		// Iterating a Transform yields only its direct children, in hierarchy order, so every
		// child of the parent becomes one spawn point.
		foreach (Transform child in SADlevelPositionData[lvlPos].SoldierSpawnPointParent.transform)
		{
			soldierStartSpawnPointList.Add (child.gameObject);
		}
		
		tankStartSpawnPointList = new List<GameObject> ();
		foreach (Transform child in SADlevelPositionData[lvlPos].TankSpawnPointParent.transform)
		{
			tankStartSpawnPointList.Add (child.gameObject);
		}
		
		copterStartSpawnPointList = new List<GameObject> ();
		foreach (Transform child in SADlevelPositionData[lvlPos].CopterSpawnPointParent.transform)
		{
			copterStartSpawnPointList.Add (child.gameObject);
		}
	}
	
	void PABSavePoint(int lvlPos)
	{
		GameObject start=null;
		GameObject exit=null;
		
		soldierStartSpawnPointList = new List<GameObject> ();
		soldierExitSpawnPointList = new List<GameObject> ();

		// Each parent must have children named "Start" and "Exit"; if either is missing, the
		// .gameObject access throws.
		start=PABlevelPositionData[lvlPos].SoldierSpawnPointParent.transform.FindChild("Start").gameObject;
		exit=PABlevelPositionData[lvlPos].SoldierSpawnPointParent.transform.FindChild("Exit").gameObject;

		saveStartAndExitPoints(start,
		                       exit,
		                       soldierStartSpawnPointList,
		                       soldierExitSpawnPointList);
		
		tankStartSpawnPointList = new List<GameObject> ();
		tankExitSpawnPointList = new List<GameObject> ();

		start=PABlevelPositionData[lvlPos].TankSpawnPointParent.transform.FindChild("Start").gameObject;
		exit=PABlevelPositionData[lvlPos].TankSpawnPointParent.transform.FindChild("Exit").gameObject;

		saveStartAndExitPoints(start,
		                       exit,
		                       tankStartSpawnPointList,
		                       tankExitSpawnPointList);
		
		copterStartSpawnPointList = new List<GameObject> ();
		copterExitSpawnPointList = new List<GameObject> ();
		
		start=PABlevelPositionData[lvlPos].CopterSpawnPointParent.transform.FindChild("Start").gameObject;
		exit=PABlevelPositionData[lvlPos].CopterSpawnPointParent.transform.FindChild("Exit").gameObject;

		saveStartAndExitPoints(start,
		                       exit,
		                       copterStartSpawnPointList,
		                       copterExitSpawnPointList);
	}

	void saveStartAndExitPoints(GameObject start,
	                            GameObject exit,
	                            List<GameObject> startList,
	                            List<GameObject> endList)
	{
		// The Start child count sets the number of pairs. Start must hold children named s0 to
		// sN-1 and Exit must hold e0 to eN-1; for example, 3 children need s0, s1, s2 and e0, e1,
		// e2.
		for(int i=0;i<start.transform.childCount;i++)
		{
			startList.Add(start.transform.FindChild("s"+i).gameObject);
			endList.Add(exit.transform.FindChild("e"+i).gameObject);
		}
	}

	/// <summary>
	/// Returns the manager created in Awake, so it is null if called before Awake has run.
	/// </summary>
	public SADLevelManager getLevelManager ()
	{
		return sadLvlManager;
	}

}
