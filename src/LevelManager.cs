/// <summary>
/// The level manager of the unused spawnRoutine and of the squad id -1, over SADLevelManager.
/// </summary>
public class LevelManager
{
	private SADLevelManager sadLevelManager = new SADLevelManager(LMC.currentLevelData);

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
