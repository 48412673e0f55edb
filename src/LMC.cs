/// <summary>
/// The level's state, shared by the game scripts.
/// </summary>
public static class LMC
{
	public enum UnitType { Cop, Gangster }
	public enum EnemyClass { Cop, Gangster }

	public static bool gameplayOver;
	public static bool isTestMode;
	public static int g_enemiesEscaped;
	public static int g_enemyUnitsRemaining;
	public static int totalEnemyUnitsInScene;
	public static LevelData currentLevelData;
}
