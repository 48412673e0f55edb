using UnityEngine;

public class EnemyHUMVScript : EnemyScript
{
	public void onHUMVSpawnSAD(EnemyData pData)
	{
		spawn(pData, null);
	}

	public void onHUMVSpawnPAB(EnemyData pData, Transform pExit)
	{
		spawn(pData, pExit);
	}
}
