/// <summary>
/// The player's current choices. Levels and episodes count from 1.
/// </summary>
public class UserPrefs
{
	public static int currentVehicle;
	public static int currentLevel = 1;
	public static int currentEpisode = 1;
}
