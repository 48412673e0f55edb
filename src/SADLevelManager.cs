using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Draws the enemy type ids of a level; 404 means nothing to spawn.
/// </summary>
public class SADLevelManager
{
	private LevelData levelData;
	private int[] leftToSpawn;

	public SADLevelManager(LevelData pLevelData)
	{
		levelData = pLevelData;
		leftToSpawn = (int[])pLevelData.enemyCount.Clone();
	}

	public int getTotalEnemies()
	{
		return levelData.enemyCount.Sum();
	}

	// A type that still has enemies to spawn, counted down.
	public int generateSADEnemyId()
	{
		int id = drawId(leftToSpawn);
		if (id != 404)
		{
			leftToSpawn[id]--;
		}
		return id;
	}

	// Point-A-to-B spawns as long as the game goes on: any type the level has.
	public int generatePABEnemyId()
	{
		return drawId(levelData.enemyCount);
	}

	public EnemyData getEnemyData(int id)
	{
		return levelData.enemyData[id];
	}

	private int drawId(int[] counts)
	{
		List<int> ids = new List<int>();
		for (int i = 0; i < counts.Length; i++)
		{
			if (counts[i] > 0)
			{
				ids.Add(i);
			}
		}
		return ids.Count == 0 ? 404 : ids[Methods.getRandomNumber(0, ids.Count)];
	}
}
