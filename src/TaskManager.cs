using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The daily tasks: a group of tasks (rows of TaskTemplate, by their place in the table), each with
/// its progress and whether its gem reward is taken, ending at the next midnight. The group is kept
/// in the save; the race and the shop report progress through AddProgress.
/// </summary>
public class TaskManager
{
	/// <summary>
	/// How many times a day the whole group may be dealt again (ResetTask without a slot).
	/// </summary>
	public const int MAX_FRESHED_DAILY_COUNT = 3;

	/// <summary>
	/// Tasks in a new player's first group.
	/// </summary>
	private const int kTaskCount = 3;

	private const string kSaveKey = "tasksGroup";

	/// <summary>
	/// The group as last read from or written to the save (mGroupJson): the same object is handed
	/// out while the save still holds it, so arrays read from it see later changes.
	/// </summary>
	private TasksGroup mGroup;

	private string mGroupJson;

	/// <summary>
	/// Today's group. The first read deals one; once its end has passed, the slots whose reward was
	/// taken get fresh tasks, unfinished ones stay, and the group runs to the next midnight.
	/// </summary>
	public TasksGroup CurrentTasksGroup
	{
		get
		{
			TasksGroup group = Load();
			if (group == null)
			{
				group = new TasksGroup();
				Deal(group, kTaskCount, -1);
				group.endTicks = GameManager.nextDay00Time;
				Save(group);
			}
			else if (DateTime.Now >= group.endTime)
			{
				for (int i = 0; i < group.nodes.Length; i++)
				{
					if (group.nodes[i].claimed)
					{
						Deal(group, group.nodes.Length, i);
					}
				}
				group.endTicks = GameManager.nextDay00Time;
				Save(group);
			}
			return group;
		}
	}

	/// <summary>
	/// Today's group while one of its tasks is completed and its reward not yet taken, else null.
	/// </summary>
	public TasksGroup CompletedTasksGroup
	{
		get
		{
			TasksGroup group = CurrentTasksGroup;
			foreach (TaskNode node in group.nodes)
			{
				if (node.IsCompleted() && !node.claimed)
				{
					return group;
				}
			}
			return null;
		}
	}

	public int FreshenedTasksCount
	{
		get
		{
			return YHPlayerPrefs.GetInt(FreshenedKey);
		}
	}

	public bool CanStartRefreshTask
	{
		get
		{
			return FreshenedTasksCount < MAX_FRESHED_DAILY_COUNT;
		}
	}

	private static string FreshenedKey
	{
		get
		{
			return "tasksFreshened_" + GameManager.nowDay;
		}
	}

	/// <summary>
	/// Whether slot i is due for a fresh task: its task is done and its reward taken.
	/// </summary>
	public bool IsIndexOfTodayFreshTasks(int i)
	{
		return CurrentTasksGroup.nodes[i].claimed;
	}

	/// <summary>
	/// Deals fresh tasks into a group of taskCount slots: only slot index when one is given, else the
	/// whole group, which is a refresh and is refused (nothing changes) once today's
	/// MAX_FRESHED_DAILY_COUNT is used. The tasks are the same for every motorcycle and level.
	/// </summary>
	public void ResetTask(int taskCount, int motorcycleIndex = 0, int level = 0, int index = -1)
	{
		TasksGroup group = CurrentTasksGroup;
		if (index < 0)
		{
			if (!CanStartRefreshTask)
			{
				return;
			}
			YHPlayerPrefs.SetInt(FreshenedKey, FreshenedTasksCount + 1);
		}
		Deal(group, taskCount, index);
		Save(group);
	}

	/// <summary>
	/// The task table's row at index, or null when there is none.
	/// </summary>
	public TaskTemplate GetDailyTaskInfo(int index, int motorcycleIndex, int level)
	{
		return GetTemplate(index);
	}

	/// <summary>
	/// The progress of the task at index in today's group (0 when it is not in the group).
	/// </summary>
	public int GetTaskCount(int motorcycleIndex, int level, int index)
	{
		TaskNode node = GetTaskNode(index);
		return node != null ? node.count : 0;
	}

	/// <summary>
	/// The task at index in today's group, or null.
	/// </summary>
	public TaskNode GetTaskNode(int index)
	{
		foreach (TaskNode node in CurrentTasksGroup.nodes)
		{
			if (node.index == index)
			{
				return node;
			}
		}
		return null;
	}

	/// <summary>
	/// Marks the reward of the task at index as taken: only a completed task whose reward is not yet
	/// taken; answers whether it was.
	/// </summary>
	public bool ClaimTask(int index)
	{
		TasksGroup group = CurrentTasksGroup;
		foreach (TaskNode node in group.nodes)
		{
			if (node.index == index && node.IsCompleted() && !node.claimed)
			{
				node.claimed = true;
				Save(group);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Progress reported by the game (the race at its end, the shop on an upgrade): every unclaimed
	/// task of that type in today's group goes up by amount, up to its target.
	/// </summary>
	public static void AddProgress(TaskType type, int amount)
	{
		TaskManager taskMgr = AppManager.Instance.Player.TaskMgr;
		TasksGroup group = taskMgr.CurrentTasksGroup;
		foreach (TaskNode node in group.nodes)
		{
			TaskTemplate template = node.GetTemplate();
			if (template != null && template.type == type && !node.claimed)
			{
				node.count = Math.Min(node.count + amount, template.value);
			}
		}
		taskMgr.Save(group);
	}

	/// <summary>
	/// Writes the local data out (here: the save to the disk).
	/// </summary>
	public static void UploadLocalData()
	{
		YHPlayerPrefs.Save();
	}

	internal static TaskTemplate GetTemplate(int index)
	{
		List<TaskTemplate> rows = TaskTemplate.Lis();
		return index >= 0 && index < rows.Count ? rows[index] : null;
	}

	/// <summary>
	/// Gives slot index (or every slot when index is below 0) a new task with no progress, drawn at
	/// random from the rows the other slots don't hold; a slot gets a task other than its old one
	/// when the table has one, and index -1 (no task) when the table has run out. taskindexes is
	/// updated in place.
	/// </summary>
	private static void Deal(TasksGroup group, int taskCount, int index)
	{
		if (group.nodes == null || group.nodes.Length != taskCount)
		{
			group.nodes = new TaskNode[taskCount];
			index = -1;
		}
		List<int> free = new List<int>();
		for (int row = 0; row < TaskTemplate.Lis().Count; row++)
		{
			free.Add(row);
		}
		if (index >= 0)
		{
			for (int i = 0; i < taskCount; i++)
			{
				if (i != index)
				{
					free.Remove(group.nodes[i].index);
				}
			}
			if (free.Count > 1)
			{
				free.Remove(group.nodes[index].index);
			}
		}
		for (int i = 0; i < taskCount; i++)
		{
			if (index < 0 || i == index)
			{
				int pick = free.Count > 0 ? free[UnityEngine.Random.Range(0, free.Count)] : -1;
				free.Remove(pick);
				group.nodes[i] = new TaskNode { index = pick };
			}
		}
		if (group.taskindexes == null || group.taskindexes.Length != taskCount)
		{
			group.taskindexes = new int[taskCount];
		}
		for (int i = 0; i < taskCount; i++)
		{
			group.taskindexes[i] = group.nodes[i].index;
		}
	}

	private TasksGroup Load()
	{
		string json = YHPlayerPrefs.GetString(kSaveKey);
		if (json != mGroupJson)
		{
			mGroup = json != null ? JsonMapper.ToObject<TasksGroup>(json) : null;
			mGroupJson = json;
		}
		return mGroup;
	}

	private void Save(TasksGroup group)
	{
		mGroup = group;
		mGroupJson = JsonMapper.ToJson(group);
		YHPlayerPrefs.SetString(kSaveKey, mGroupJson);
	}
}

/// <summary>
/// A day's group of tasks: the task of each slot (its row's place in TaskTemplate) and the end.
/// </summary>
public class TasksGroup
{
	public int[] taskindexes;

	/// <summary>
	/// The tasks' state, in the order of taskindexes.
	/// </summary>
	public TaskNode[] nodes;

	/// <summary>
	/// The end as local-time ticks (kept exact in the save).
	/// </summary>
	public long endTicks;

	public DateTime endTime
	{
		get
		{
			return new DateTime(endTicks);
		}
	}
}

/// <summary>
/// One task of the group: its row in TaskTemplate, its progress and whether its reward is taken.
/// </summary>
public class TaskNode
{
	public int index;

	public int count;

	public bool claimed;

	public TaskTemplate GetTemplate()
	{
		return TaskManager.GetTemplate(index);
	}

	/// <summary>
	/// The progress has reached the row's target (a slot without a task is never completed).
	/// </summary>
	public bool IsCompleted()
	{
		TaskTemplate template = GetTemplate();
		return template != null && count >= template.value;
	}
}
