/*
 * Exercises the daily task group through TaskManager and TaskPanel. Each test starts a new game
 * with a root canvas and completes slots by reporting progress straight to
 * TaskManager.AddProgress. It then opens the panel and drives it with clicks and Host time steps,
 * checking both the row widgets and the manager's group. EndIn moves the group's end time on the
 * object and in the save, so the countdown and the end-of-group deal can be reached in about a
 * second of host time.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaskTests
{
	/// <summary>A new game (empty save of its own, clean engine) with one root canvas.</summary>
	private static Transform Fresh()
	{
		GameManagerTests.Fresh();
		// The canvas is made after the reset so the reset does not take it away; tests give it to
		// TaskPanel.Create as the parent and search it for the panel.
		return new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
	}

	/// <summary>
	/// A property, read anew on every use, so after Fresh it always names the current game's
	/// manager.
	/// </summary>
	private static TaskManager Mgr => AppManager.Instance.Player.TaskMgr;

	/// <summary>Reports enough progress to complete the task in slot i of today's group.</summary>
	private static TaskTemplate Complete(int slot)
	{
		TaskTemplate template = Mgr.CurrentTasksGroup.nodes[slot].GetTemplate();
		// Progress goes in by task type rather than by slot; template.value is the amount at which
		// the row reads value/value with a full bar, as the first test checks.
		TaskManager.AddProgress(template.type, template.value);
		return template;
	}

	/// <summary>
	/// Row i is child i of the grid, and the tests rely on it showing slot i of the group.
	/// </summary>
	private static Transform Row(TaskPanel panel, int i) => panel.ccgridTransform.GetChild(i);

	private static void Click(Transform button)
	{
		// Fails the test if the host reports that the click did not land; the 1/30 s step then
		// advances the host once before the caller reads any result.
		Assert.True(Host.Click(Host.PathOf(button.gameObject)));
		Host.Step(1f / 30f);
	}

	/// <summary>Rewrites today's group in the save with another end time.</summary>
	private static void EndIn(TimeSpan span)
	{
		TasksGroup group = Mgr.CurrentTasksGroup;
		// Ticks of local now plus the span, so an end 2 h 15 m 30 s away leaves the countdown at
		// "2h" after one second.
		group.endTicks = (DateTime.Now + span).Ticks;
		YHPlayerPrefs.SetString("tasksGroup", JsonMapper.ToJson(group));
	}

	[Fact]
	public void PanelShowsTheGroupCountsDownClaimsAndRefreshes()
	{
		Transform canvas = Fresh();
		TaskTemplate first = Complete(0);
		TaskTemplate second = Complete(1);
		bool closed = false;
		TaskPanel.Create(canvas, () => closed = true);
		TaskPanel panel = canvas.GetComponentInChildren<TaskPanel>();

		// Three rows, one per slot, when the panel opens with slots 0 and 1 done; with nothing
		// done it starts with a single child, as the third test shows.
		Assert.Equal(3, panel.ccgridTransform.childCount);
		Assert.Equal(GameManager.GetText(first.description.key, first.value), Row(panel, 0).Find("description").GetComponent<Text>().text);
		Assert.Equal(first.value + "/" + first.value, Row(panel, 0).Find("bar_frame/bar/progress").GetComponent<Text>().text);
		Assert.Equal(1f, Row(panel, 0).Find("bar_frame/bar").GetComponent<Image>().fillAmount);
		Assert.Equal(first.gemRewardCount.ToString(), Row(panel, 0).Find("GemRewardCount").GetComponent<Text>().text);
		// The untouched slot 2 shows 0 of its target and keeps its claim button hidden.
		Assert.Equal("0/" + Mgr.CurrentTasksGroup.nodes[2].GetTemplate().value, Row(panel, 2).Find("bar_frame/bar/progress").GetComponent<Text>().text);
		Assert.False(Row(panel, 2).Find("complete").gameObject.activeSelf);

		// A little over one second, so the countdown has been written at least once; it holds one
		// number and one unit letter.
		Host.Run(1.05f);
		Assert.Matches("^[0-9]+[hms]$", panel.cccountdown_Text.text);

		// Row 1's claim button gives its gems and marks it got.
		int gem = GameManager.gem;
		Click(Row(panel, 1).Find("complete"));
		Assert.Equal(gem + second.gemRewardCount, GameManager.gem);
		Assert.True(Row(panel, 1).Find("TaskGetted").gameObject.activeSelf);
		Assert.False(Row(panel, 1).Find("complete").gameObject.activeSelf);

		// Refresh takes slot 0's reward and deals the whole group again, with no progress.
		Click(panel.ccrefreshTransform);
		Assert.Equal(gem + second.gemRewardCount + first.gemRewardCount, GameManager.gem);
		// The refresh counts once towards the daily limit, and the new group holds three different
		// task indexes.
		Assert.Equal(1, Mgr.FreshenedTasksCount);
		Assert.All(Mgr.CurrentTasksGroup.nodes, node => Assert.Equal(0, node.count));
		Assert.Equal(3, new System.Collections.Generic.HashSet<int>(Mgr.CurrentTasksGroup.taskindexes).Count);
		Assert.StartsWith("0/", Row(panel, 0).Find("bar_frame/bar/progress").GetComponent<Text>().text);

		Click(panel.cccloseTransform);
		Assert.True(closed);
	}

	[Fact]
	public void CountdownShowsOnlyTheLargestUnitAndItsEndDealsTheClaimedSlots()
	{
		Transform canvas = Fresh();
		Complete(0);
		Complete(1);
		// With slots done, CreateWhenHasCompletedTask puts a panel under the canvas, which
		// GetComponentInChildren then finds.
		TaskPanel.CreateWhenHasCompletedTask(canvas, null);
		TaskPanel panel = canvas.GetComponentInChildren<TaskPanel>();

		// Only the largest unit is shown: 2 h 15 m 30 s reads "2h", 45 m 30 s reads "45m", and
		// about half a minute reads "30s".
		EndIn(new TimeSpan(2, 15, 30));
		Host.Run(1.05f);
		Assert.Equal("2h", panel.cccountdown_Text.text);
		EndIn(new TimeSpan(0, 45, 30));
		Host.Run(1f);
		Assert.Equal("45m", panel.cccountdown_Text.text);
		EndIn(new TimeSpan(0, 0, 30) + TimeSpan.FromMilliseconds(950));
		Host.Run(1f);
		Assert.Equal("30s", panel.cccountdown_Text.text);

		// The last second: the claimed slot gets a fresh task, the unfinished and unclaimed stay.
		int claimedTask = Mgr.CurrentTasksGroup.taskindexes[1];
		int[] before = Mgr.CurrentTasksGroup.taskindexes;
		// Slot 1 is complete and not yet claimed, so the claim succeeds; at the end only this slot
		// is dealt a new task.
		Assert.True(Mgr.ClaimTask(claimedTask));
		// With 800 ms left, the one-second run crosses the end and the countdown stops at "0s".
		EndIn(TimeSpan.FromMilliseconds(800));
		Host.Run(1f);
		Assert.Equal("0s", panel.cccountdown_Text.text);
		TasksGroup group = Mgr.CurrentTasksGroup;
		Assert.Equal(before[0], group.taskindexes[0]);
		Assert.Equal(before[2], group.taskindexes[2]);
		Assert.NotEqual(claimedTask, group.taskindexes[1]);
		Assert.False(group.nodes[1].claimed);
		TaskTemplate fresh = group.nodes[1].GetTemplate();
		Assert.Equal(GameManager.GetText(fresh.description.key, fresh.value), Row(panel, 1).Find("description").GetComponent<Text>().text);
		Assert.Equal("0/" + fresh.value, Row(panel, 1).Find("bar_frame/bar/progress").GetComponent<Text>().text);
		// Slot 0, done but unclaimed, keeps both its task and its progress.
		Assert.True(group.nodes[0].IsCompleted());
		// Past the end, the group runs on to the next midnight.
		Assert.True(group.endTime > DateTime.Now);
	}

	[Fact]
	public void APanelOpenedWithNothingDoneBuildsItsRowsAtTheLastSecond()
	{
		Transform canvas = Fresh();
		TaskPanel.Create(canvas, null);
		TaskPanel panel = canvas.GetComponentInChildren<TaskPanel>();
		Assert.Equal(1, panel.ccgridTransform.childCount);
		Complete(0);
		Complete(1);
		// Claiming slot 1 gives the end of the group a slot to deal again, and that deal builds
		// all three rows.
		Assert.True(Mgr.ClaimTask(Mgr.CurrentTasksGroup.taskindexes[1]));
		EndIn(TimeSpan.FromMilliseconds(800));
		Host.Run(1f);
		Assert.Equal("0s", panel.cccountdown_Text.text);
		Assert.Equal(3, panel.ccgridTransform.childCount);
		Assert.False(Mgr.CurrentTasksGroup.nodes[1].claimed);
	}

	[Fact]
	public void RefreshingTheWholeGroupStopsAtTheDailyLimit()
	{
		Fresh();
		// ResetTask(3) deals the whole group again and counts each time, up to
		// MAX_FRESHED_DAILY_COUNT.
		for (int i = 0; i < TaskManager.MAX_FRESHED_DAILY_COUNT; i++)
		{
			Assert.True(Mgr.CanStartRefreshTask);
			Mgr.ResetTask(3);
		}
		Assert.Equal(TaskManager.MAX_FRESHED_DAILY_COUNT, Mgr.FreshenedTasksCount);
		Assert.False(Mgr.CanStartRefreshTask);

		Complete(0);
		int[] before = Mgr.CurrentTasksGroup.taskindexes;
		// At the limit the full refresh leaves the indexes and slot 0's progress alone and is not
		// counted.
		Mgr.ResetTask(3);
		Assert.Equal(before, Mgr.CurrentTasksGroup.taskindexes);
		Assert.True(Mgr.CurrentTasksGroup.nodes[0].IsCompleted());
		Assert.Equal(TaskManager.MAX_FRESHED_DAILY_COUNT, Mgr.FreshenedTasksCount);

		// A refreshed slot alone does not count.
		Mgr.ResetTask(3, 0, 1, 2);
		Assert.Equal(0, Mgr.CurrentTasksGroup.nodes[2].count);
		Assert.Equal(TaskManager.MAX_FRESHED_DAILY_COUNT, Mgr.FreshenedTasksCount);
	}

	[Fact]
	public void AnUnfinishedOrClaimedTaskGivesNothingAndRefreshNeedsSlotZeroDone()
	{
		Transform canvas = Fresh();
		Assert.Null(Mgr.CompletedTasksGroup);
		TaskTemplate third = Complete(2);
		TaskTemplate first = Mgr.CurrentTasksGroup.nodes[0].GetTemplate();
		// One short of the target, so slot 0 stays unfinished.
		TaskManager.AddProgress(first.type, first.value - 1);
		TaskPanel.Create(canvas, null);
		TaskPanel panel = canvas.GetComponentInChildren<TaskPanel>();
		TaskPanelItem unfinished = Row(panel, 0).GetComponent<TaskPanelItem>();
		TaskPanelItem done = Row(panel, 2).GetComponent<TaskPanelItem>();
		int gem = GameManager.gem;

		bool? answer = null;
		// The outcome comes back through the callback as false, and no gems are paid.
		unfinished.ClaimRewards(success => answer = success);
		Assert.False(answer);
		Assert.Equal(gem, GameManager.gem);

		// Refresh goes through slot 0, which is not done: nothing is dealt or counted.
		int[] before = Mgr.CurrentTasksGroup.taskindexes;
		Click(panel.ccrefreshTransform);
		Assert.Equal(before, Mgr.CurrentTasksGroup.taskindexes);
		Assert.Equal(0, Mgr.FreshenedTasksCount);

		// The claim button; with nothing left to claim the page takes the narrow layout.
		Assert.Equal(new Vector2(56, 0), panel.ccrefresh_RectTransform.offsetMin);
		Click(Row(panel, 2).Find("complete"));
		Assert.Equal(new Vector2(227, 0), panel.ccrefresh_RectTransform.offsetMin);
		// A second claim of slot 2 also reports false; gems rose only by the one payout.
		done.ClaimRewards(success => answer = success);
		Assert.False(answer);
		Assert.Equal(gem + third.gemRewardCount, GameManager.gem);
		// A claimed task takes no more progress, and the group has nothing left to claim.
		TaskManager.AddProgress(third.type, 1);
		Assert.Equal(third.value, Mgr.GetTaskCount(0, 1, Mgr.CurrentTasksGroup.taskindexes[2]));
		Assert.Null(Mgr.CompletedTasksGroup);
	}
}
