using UnityEngine;

public class EnemyTankScript : EnemyScript
{
	public void onTankSpawnSAD(EnemyData pData)
	{
		spawn(pData, null);
	}

	public void onTankSpawnPAB(EnemyData pData, Transform pExit)
	{
		spawn(pData, pExit);
	}
}
