/// <summary>
/// The app's services as one object: the player's state, the resource loader and the tracking.
/// </summary>
public class AppManager
{
	public static readonly AppManager Instance = new AppManager();

	public readonly ResourceMgr mResourcesManager = ResourceMgr.Instance;

	public Player Player { get; } = new Player();

	public AnalyticsManager AnalyticsMgr { get; } = new AnalyticsManager();
}

/// <summary>
/// The player: the daily tasks and where the player is in the game.
/// </summary>
public class Player
{
	public TaskManager TaskMgr { get; } = new TaskManager();

	public PlayerLevel Level { get; } = new PlayerLevel();
}

/// <summary>
/// The player's ride and level, both read from the game's own state.
/// </summary>
public class PlayerLevel
{
	/// <summary>
	/// The motorcycle the player rides (the one chosen in the garage): its place in the motorcycle
	/// table.
	/// </summary>
	public int MotorcycleIndex
	{
		get
		{
			return PlayerData.GetCustomer().selectMotorcycleIndex;
		}
	}

	public int CurLevel
	{
		get
		{
			return GameManager.playerLevel;
		}
	}
}

/// <summary>
/// The task panel's events, through the game's tracking.
/// </summary>
public class AnalyticsManager
{
	public void TrackTaskPanelShown()
	{
		GameManager.Track("task_panel_shown");
	}

	public void RewardFreshTracking()
	{
		GameManager.Track("task_refresh", "count", AppManager.Instance.Player.TaskMgr.FreshenedTasksCount);
	}
}
