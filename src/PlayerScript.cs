using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public EnemySpawnManager spawnManager;
	public float health = 100;

	void Start()
	{
		spawnManager.startSpawning();
	}

	public void setDamage(float damage)
	{
		health -= damage;
		if (isPlayerDead())
		{
			Debug.Log("The player is dead");
		}
	}

	public bool isPlayerDead()
	{
		return health <= 0;
	}
}
