/// <summary>
/// The state shared by the scripts: the level being played (1 to 10 career, -2 free driving) and
/// the flags of the round, which GameController watches.
/// </summary>
public class GameConstants
{
	public static int LevelCounter;
	public static bool isLevelCompleted;
	public static bool isLevelFailed;
	public static bool isLevelPaused;

	// PlayerPrefs key of the number of unlocked career levels.
	public const string PLAYER_PREF_LEVELS_UNLOCKED = "LevelsUnlocked";
}
