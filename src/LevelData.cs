using UnityEngine;

/// <summary>
/// One level. enemyCount and enemyData are in type-id order: soldier, commando, HUMV, copter, tank.
/// </summary>
public class LevelData : ScriptableObject
{
	public enum MissionType { StandAndDeliver, PointAtoB }

	public MissionType missionType;
	public int SADLevelPosition;
	public int PABLevelPosition;
	public LMC.UnitType unitType;
	public int[] enemyCount;
	public EnemyData[] enemyData;
	public float levelTime;
	public float startDelay;
	public int PABEscapeCount;
}
