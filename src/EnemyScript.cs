using UnityEngine;
using System;

/// <summary>
/// Base of the five enemies. An enemy dies at health 0; in point-A-to-B it walks to its exit and
/// escapes there. A dead or escaped enemy is deactivated, which frees it for its pool.
/// </summary>
public class EnemyScript : MonoBehaviour
{
	public static event Action OnEnemyKilled;
	public static event Action OnEnemyExit;

	private float health;
	private float speed;
	private Transform exit;

	public EnemyAnimScript animScript
	{
		get { return gameObject.GetComponent<EnemyAnimScript>(); }
	}

	// pExit is null in stand-and-deliver.
	protected void spawn(EnemyData pData, Transform pExit)
	{
		health = pData.health;
		speed = pData.speed;
		exit = pExit;
		Debug.Log(name + " spawned at " + transform.position + (exit == null ? "" : " heading for " + exit.position));
	}

	public void setDamage(float damage)
	{
		health -= damage;
		if (health <= 0)
		{
			LMC.g_enemyUnitsRemaining--;
			if (OnEnemyKilled != null)
			{
				OnEnemyKilled();
			}
			leave();
		}
	}

	void Update()
	{
		if (exit == null)
		{
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, exit.position, speed * Time.deltaTime);
		if (transform.position == exit.position)
		{
			if (OnEnemyExit != null)
			{
				OnEnemyExit();
			}
			leave();
		}
	}

	// The point-A-to-B routine counts totalEnemyUnitsInScene up; leaving counts it down.
	private void leave()
	{
		if (exit != null)
		{
			LMC.totalEnemyUnitsInScene--;
		}
		gameObject.SetActive(false);
	}
}
