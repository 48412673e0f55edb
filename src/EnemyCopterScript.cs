using UnityEngine;

public class EnemyCopterScript : EnemyScript
{
	public void onCopterSpawnSAD(EnemyData pData)
	{
		spawn(pData, null);
	}

	public void onCopterSpawnPAB(EnemyData pData, Transform pExit)
	{
		spawn(pData, pExit);
	}
}
