[System.Serializable]
public class EnemyData
{
	public float health;
	public float speed;
}
