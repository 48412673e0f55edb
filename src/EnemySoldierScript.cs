using UnityEngine;

public class EnemySoldierScript : EnemyScript
{
	public void onSoldierSpawnSAD(EnemyData pData)
	{
		spawn(pData, null);
	}

	public void onSoldierSpawnPAB(EnemyData pData, Transform pExit)
	{
		spawn(pData, pExit);
	}

	public void playStepSound()
	{
		gameObject.GetComponent<AudioSource>().Play();
	}
}
