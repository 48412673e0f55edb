/// <summary>
/// The level manager of the unused spawnRoutine and of the squad id -1, over SADLevelManager.
/// </summary>
public class LevelManager
{
	private SADLevelManager sadLevelManager;

	// Draws from the spawn manager's SADLevelManager, so squads count down the same enemies.
	public LevelManager(SADLevelManager pSADLevelManager)
	{
		sadLevelManager = pSADLevelManager;
	}

	public int generateEnemySpawnId()
	{
		return sadLevelManager.generateSADEnemyId();
	}

	public int getCurrentLevelTotalEnemies()
	{
		return sadLevelManager.getTotalEnemies();
	}

	// One drawn id per enemy type.
	public int[] getEnemySquad()
	{
		int[] squad = new int[LMC.currentLevelData.enemyCount.Length];
		for (int i = 0; i < squad.Length; i++)
		{
			squad[i] = generateEnemySpawnId();
		}
		return squad;
	}
}
