using UnityEngine;

[System.Serializable]
public class LevelPositionData
{
	public GameObject SoldierSpawnPointParent;
	public GameObject TankSpawnPointParent;
	public GameObject CopterSpawnPointParent;
}
