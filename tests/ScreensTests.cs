/*
 * Drives the home menu, the redeem box and the settings panel through Host, which steps frames,
 * finds objects by hierarchy path and clicks buttons, and checks what is shown against the game's
 * managers. Each test starts from a fresh game through GameManagerTests.Fresh and then sets the
 * game clock or the player level. It builds the view and advances time with Host.Run or Host.Step
 * so the views' timed refresh can pick up the changes. Message reads and removes the one open
 * message box, so a test that expects several messages calls it after each click.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ScreensTests
{
	/// <summary>
	/// Start time at ten in the morning; the stored sign-in date is checked below with a zero time
	/// of day, so the date is kept by day only.
	/// </summary>
	private static readonly DateTime Day1 = new DateTime(2027, 3, 1, 10, 0, 0);

	/// <summary>A new game, the clock set to `now`, and the home menu (view Scenes/HomeMenu) built.</summary>
	private static GameTimeManager HomeAt(DateTime now)
	{
		// The clock is set after the reset and before the menu is instantiated, so the menu's
		// first frame already uses `now`.
		GameManagerTests.Fresh();
		GameTimeManager clock = GameTimeManager.GetInstance();
		clock.SetCurrentDateTime(now);
		Object.Instantiate(Resources.Load<GameObject>("Scenes/HomeMenu"));
		// One short frame lets the menu run its start-up code, so the badge is in place before the
		// first assertion.
		Host.Step(0.1f);
		return clock;
	}

	private static bool HasBadge() => Host.Find("HomeMenu(Clone)/HomeMenu/DotHint(Clone)") != null;

	[Fact]
	public void SigninBadgeGoesWhenTakenAndComesBackTheNextDay()
	{
		GameTimeManager clock = HomeAt(Day1);
		HubData hub = GameHubManager.GetInstance().HubData;
		// Balances are read before the sign-in so each reward can be checked as a difference.
		int coins = GameManager.coin, gems = GameManager.gem;
		Assert.True(HasBadge());

		// The second call on the same day returns false, so a sign-in is taken at most once per
		// day.
		Assert.True(GameHubManager.TakeSignin());
		Assert.False(GameHubManager.TakeSignin());
		Assert.Equal(coins + SigninTemplate.Tem(1).coinRewardCount, GameManager.coin);
		Assert.Equal("2027-03-01 00:00:00", GameDataManager.GetInstance().LobbyData.signin_hub_date_time);
		// Runs just over a second so the menu's timed refresh can update the badge.
		Host.Run(1.1f);
		Assert.False(HasBadge());

		// Moving the clock one day ahead opens the next day's sign-in, and the badge returns after
		// the next refresh.
		clock.SetCurrentDateTime(Day1.AddDays(1));
		Host.Run(1.1f);
		Assert.True(HasBadge());
		Assert.True(GameHubManager.TakeSignin());
		// Taking the sign-in on consecutive days adds up: day one plus day two gives a count of 2.
		Assert.Equal(2, hub.hub_signin_days);
		Assert.Equal(gems + SigninTemplate.Tem(2).gemRewardCount, GameManager.gem);
		Host.Run(1.1f);
		Assert.False(HasBadge());
	}

	[Fact]
	public void SigninGapOfADayResetsTheStreakAndTheBadgeEndsWithTheDaysOrThePeriod()
	{
		GameTimeManager clock = HomeAt(Day1);
		HubData hub = GameHubManager.GetInstance().HubData;
		GameHubManager.TakeSignin();
		clock.SetCurrentDateTime(Day1.AddDays(1));
		Host.Run(1.1f);
		GameHubManager.TakeSignin();

		// Two days counted from Mar 1: Mar 3 opens day 3, Mar 4 (a day missed) starts again.
		clock.SetCurrentDateTime(Day1.AddDays(2));
		Host.Run(1.1f);
		Assert.Equal(2, hub.hub_signin_days);
		Assert.True(HasBadge());
		clock.SetCurrentDateTime(Day1.AddDays(3));
		Host.Run(1.1f);
		// Missing a whole day resets the count to 0 on refresh, yet the badge stays because day
		// one can be taken again.
		Assert.Equal(0, hub.hub_signin_days);
		Assert.True(HasBadge());
		GameHubManager.TakeSignin();
		Assert.Equal(1, hub.hub_signin_days);
		// The stored date moves to the day the new streak started, again with a zero time.
		Assert.Equal("2027-03-04 00:00:00", GameDataManager.GetInstance().LobbyData.signin_hub_date_time);

		// Every day taken: no badge on the next day.
		hub.hub_signin_days = hub.hub_signin_max_days;
		hub.hub_signin_today_taken = false;
		Host.Run(1.1f);
		Assert.False(HasBadge());

		// After the period's end (config 6062) the badge goes and the button's timer stops.
		hub.hub_signin_days = 1;
		Host.Run(1.1f);
		Assert.True(HasBadge());
		clock.SetCurrentDateTime(hub.hub_signin_end_time.AddSeconds(1));
		Host.Run(1.1f);
		Assert.False(HasBadge());
		Assert.False(GameHubManager.TakeSignin());
		// Returning the clock to a day inside the period leaves the badge off, matching the timer
		// having stopped at the period's end.
		clock.SetCurrentDateTime(Day1.AddDays(3));
		Host.Run(2f);
		Assert.False(HasBadge());
	}

	[Fact]
	public void NationalDayCountsDownTheWholeTimeLeftAndHidesAtTheEnd()
	{
		// The event's end comes from a config string, and the clock is placed nine days and three
		// hours before it, so the first text reads exactly that.
		DateTime end = DateTime.Parse(GameDataManager.GetInstance().GetGameConfigString(6060));
		GameTimeManager clock = HomeAt(end - new TimeSpan(9, 3, 0, 0));
		Text text = Host.Find("HomeMenu(Clone)/nationalDay/countdown").GetComponent<Text>();
		Assert.Equal("9D 3H 0M 0S", text.text);
		Host.Run(1.5f);
		// After 1.5 s one or two whole seconds may have ticked, depending on frame timing, so 9D
		// 3H 0M 0S minus 1 or 2 s gives 59S or 58S.
		Assert.Matches("^9D 2H 59M 5[89]S$", text.text);

		clock.SetCurrentDateTime(end.AddSeconds(1));
		Host.Run(1.1f);
		// At the end the countdown object is deactivated rather than destroyed, so the reference
		// read above is still usable.
		Assert.False(text.gameObject.activeSelf);
	}

	/// <summary>A new game at the given level with one root canvas.</summary>
	private static Transform CanvasAt(int playerLevel)
	{
		GameManagerTests.Fresh();
		GameManager.playerLevel = playerLevel;
		// The root is named Canvas so popups created under it are found at paths starting with
		// "Canvas/".
		return new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
	}

	/// <summary>The open message box's text (null when none is open); the box is then removed.</summary>
	private static string Message()
	{
		GameObject box = Host.Find("Canvas/MessageBox(Clone)");
		if (box == null)
		{
			return null;
		}
		string text = box.GetComponent<MessageBox>().ccText_Text.text;
		// Unity destroys objects at the end of the frame, hence the step before returning, so the
		// next call does not find the same box.
		Object.Destroy(box);
		Host.Step(0.1f);
		return text;
	}

	[Fact]
	public void RedeemCodeGivesItsGemsOnceAndOtherCodesGetAMessage()
	{
		CanvasAt(1);
		// canRedeem follows the player level each time it is read: level 1 is refused, level 2 is
		// allowed.
		Assert.False(RedeemBox.canRedeem);
		GameManager.playerLevel = 2;
		Assert.True(RedeemBox.canRedeem);
		int gems = GameManager.gem;
		const string box = "Canvas/RedeemBox(Clone)/RedeemBox/";

		RedeemBox.Create();
		// The spaces around the code are typed on purpose; the code is still accepted with them.
		Host.Type(box + "InputField", " MOTO2026 ");
		Host.Click(box + "confirm");
		// A valid code opens a reward box, and its get button is what credits the gems.
		Host.Click("RewardBox(Clone)/RewardBox/get");
		Assert.Equal(gems + 100, GameManager.gem);
		Host.Run(0.5f);
		// Half a second lets the box finish closing before checking that it is gone.
		Assert.Null(Host.Find("Canvas/RedeemBox(Clone)"));

		// Taken twice, also after a restart; empty and unknown codes.
		GameManagerTests.Reload();
		new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		RedeemBox.Create();
		Host.Type(box + "InputField", "MOTO2026");
		Host.Click(box + "confirm");
		Assert.Equal("This code has already been used.", Message());
		Host.Type(box + "InputField", "NOPE");
		Host.Click(box + "confirm");
		Assert.Equal("This code is not valid.", Message());
		// Set directly rather than typed, to test an empty input.
		Host.Find(box + "InputField").GetComponent<InputField>().text = "";
		Host.Click(box + "confirm");
		Assert.Equal("This code is not valid.", Message());
		// None of the refused attempts changed the gem count or opened a reward box.
		Assert.Equal(gems + 100, GameManager.gem);
		Assert.Null(Host.Find("RewardBox(Clone)"));

		Host.Click(box + "cancel");
		Host.Run(0.5f);
		Assert.Null(Host.Find("Canvas/RedeemBox(Clone)"));
	}

	[Fact]
	public void SettingPanelButtonsBuyRestoreOpenThePagesShowTheIdAndRedeem()
	{
		Transform canvas = CanvasAt(1);
		bool closed = false;
		SettingPanel.Create(canvas, () => closed = true);
		SettingPanel panel = Host.Find("Canvas/SettingPanel(Clone)").GetComponent<SettingPanel>();
		const string p = "Canvas/SettingPanel(Clone)/SettingPanel/";
		Assert.Equal("Version 1.0.0", panel.ccversion_Text.text);

		// No ads: unpaid off-device gives a message; a restore that finds the purchase hides the button.
		Host.Click(p + "DashboardNode/grids/noads");
		Assert.Equal("The purchase did not go through.", Message());
		Host.Click(p + "DashboardNode/grids/restore");
		Assert.True(panel.ccnoads.activeSelf);
		// Makes the next purchase of the no-ads product pass once, so the second restore finds it
		// and hides the button.
		YHApplicationStandaloneImp.PassNextPurchase(GameManager.noadsIapProduct.productIdentifier);
		Host.Click(p + "DashboardNode/grids/restore");
		Assert.False(panel.ccnoads.activeSelf);

		List<string> urls = new List<string>();
		// Opened URLs are logged with the "OpenURL: " prefix, and the handler keeps the rest of
		// each message by cutting those 9 characters.
		Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("OpenURL: ")) urls.Add(text.Substring(9)); };
		Application.logMessageReceived += log;
		Host.Click(p + "agreement/user");
		Host.Click(p + "agreement/privacy");
		// Unsubscribed at once so log messages from later code are not collected.
		Application.logMessageReceived -= log;
		Assert.Equal(new[] { "http://127.0.0.1/agreement.html", "http://127.0.0.1/privacy.html" }, urls);

		// The tenth tap on the version shows the player's id.
		for (int i = 0; i < 9; i++)
		{
			Host.Click(p + "version");
		}
		// Nine taps open no message yet.
		Assert.Null(Message());
		Host.Click(p + "version");
		Assert.Equal("Player ID: " + GameDataManager.GetInstance().gameData.GUID, Message());

		// Redeem opens the box from level 2 only.
		Host.Click(p + "DashboardNode/grids/redeem");
		// At level 1 the redeem button opens nothing.
		Assert.Null(Host.Find("Canvas/RedeemBox(Clone)"));
		GameManager.playerLevel = 2;
		Host.Click(p + "DashboardNode/grids/redeem");
		Assert.NotNull(Host.Find("Canvas/RedeemBox(Clone)"));

		// The close callback runs at once, but the panel object is gone only after a short run.
		Host.Click(p + "close");
		Assert.True(closed);
		Host.Run(0.5f);
		Assert.Null(Host.Find("Canvas/SettingPanel(Clone)"));
	}
}
