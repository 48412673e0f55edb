using UnityEngine;

public static class Methods
{
	private static System.Random random = new System.Random();

	public static bool isPaused()
	{
		return Time.timeScale == 0;
	}

	// max is excluded, as in Random.Range for integers.
	public static int getRandomNumber(int min, int max)
	{
		return random.Next(min, max);
	}
}
