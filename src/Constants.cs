public static class Constants
{
	public static int Selected_Level = 1;
	public static int totalSpawn;
}
