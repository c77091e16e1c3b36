using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// The lobby's data and the plain game-config table (Config/GameConfig.csv: key = id, value).
/// </summary>
public partial class GameDataManager
{
	private class GameConfigRow
	{
		public string key;

		public string value;
	}

	public LobbyData LobbyData = new LobbyData();

	private Dictionary<string, GameConfigRow> mGameConfig;

	/// <summary>
	/// 0 when the row is missing or not a number.
	/// </summary>
	public int GetGameConfigInt(int id)
	{
		int value;
		int.TryParse(this.GetGameConfigString(id), out value);
		return value;
	}

	/// <summary>
	/// Null when the row is missing.
	/// </summary>
	public string GetGameConfigString(int id)
	{
		if (this.mGameConfig == null)
		{
			this.mGameConfig = new Dictionary<string, GameConfigRow>();
			CSVManager.DeserializeList(this.mGameConfig, Resources.Load<TextAsset>("Config/GameConfig").text, null);
		}
		GameConfigRow row;
		this.mGameConfig.TryGetValue(id.ToString(), out row);
		return row != null ? row.value : null;
	}
}

/// <summary>
/// The lobby's part of the save.
/// </summary>
public class LobbyData
{
	/// <summary>
	/// The day the running sign-in streak started ("" when none has).
	/// </summary>
	public string signin_hub_date_time
	{
		get
		{
			return YHPlayerPrefs.GetString("signin_hub_date_time", "");
		}
		set
		{
			YHPlayerPrefs.SetString("signin_hub_date_time", value);
		}
	}
}
