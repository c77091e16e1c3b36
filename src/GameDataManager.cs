using System;

/// <summary>
/// The player's game data, reached through GetInstance(). Partial: other parts of the game's data
/// live in their own files.
/// </summary>
public partial class GameDataManager
{
	private static GameDataManager sInstance;

	public GameData gameData { get; private set; }

	public static GameDataManager GetInstance()
	{
		if (GameDataManager.sInstance == null)
		{
			GameDataManager.sInstance = new GameDataManager();
		}
		return GameDataManager.sInstance;
	}

	private GameDataManager()
	{
		this.gameData = new GameData();
	}
}

/// <summary>
/// The player's own data, kept in the save.
/// </summary>
public partial class GameData
{
	/// <summary>
	/// The player's id, made once and kept in the save.
	/// </summary>
	public string GUID
	{
		get
		{
			string guid = YHPlayerPrefs.GetString("GUID");
			if (string.IsNullOrEmpty(guid))
			{
				guid = Guid.NewGuid().ToString();
				YHPlayerPrefs.SetString("GUID", guid);
			}
			return guid;
		}
	}
}
