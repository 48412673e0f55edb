using UnityEngine;

public class EnemyAnimScript : MonoBehaviour
{
	public LMC.EnemyClass eClass;
}
