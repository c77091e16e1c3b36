/// <summary>
/// Build settings of the game.
/// </summary>
public static class GameConfig
{
	/// <summary>
	/// The real-name system's app id for the ChinaYYB channel (a setting filled per build).
	/// </summary>
	public static string ChinaYYB = "ChinaYYB";
}
