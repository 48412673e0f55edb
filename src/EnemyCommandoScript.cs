using UnityEngine;

public class EnemyCommandoScript : EnemyScript
{
	public void onRocketSpawnSAD(EnemyData pData)
	{
		spawn(pData, null);
	}

	public void onRocketSpawnPAB(EnemyData pData, Transform pExit)
	{
		spawn(pData, pExit);
	}
}
