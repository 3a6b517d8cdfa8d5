/// <summary>
/// levelType is set for the level being played: 1 hunt zombies, 2 and 3 defend civilians.
/// </summary>
public class Constants
{
	public static int levelType = 1;
	public static bool isDebug = false;
	// Zombies left to kill, indexed [episode - 1, level - 1]; ZombieAI counts it down per kill.
	public static int[,] totalFoodPerLevel = 
	{
		{ 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }
	};
}
