/*
 * Covers GameManager's saved state and helpers: currencies with their events and TokenBox display,
 * daily sign-in, the reward and rank tables, texts, the national-day window, reward and
 * currency-tip UI, and online-time tracking. Fresh and Reload are shared with the other test
 * classes. Fresh gives each test its own save folder and an empty save. Reload rebuilds
 * GameManager from what was written to player_save_data, so a test can check what lasts across a
 * restart.
 */
using System;
using System.IO;
using Common;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests
{
	/// <summary>
	/// A new game: empty save in a folder of its own, a clean engine, GameManager started.
	/// </summary>
	internal static void Fresh()
	{
		// A new GUID-named temp folder on each call keeps the tests' saves apart.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "gm-tests-" + Guid.NewGuid().ToString("N")));
		Host.Reset();
		// An empty JSON object is loaded as the save before Init runs.
		YHPlayerPrefs.Serialize(JsonMapper.ToObject("{}"));
		GameManager.Init();
	}

	/// <summary>
	/// As a new process would: the save read back from the disk, GameManager started again.
	/// </summary>
	internal static void Reload()
	{
		Host.Reset();
		// The save string is read after Host.Reset, so Reload needs that reset to leave
		// PlayerPrefs in place.
		YHPlayerPrefs.Serialize(JsonMapper.ToObject(PlayerPrefs.GetString("player_save_data")));
		GameManager.Init();
	}

	[Fact]
	public void CurrenciesRaiseTheirEventsShowInTheTokenBoxAndSurviveAReload()
	{
		Fresh();
		Assert.Equal(GameManager.config.initialCoin, GameManager.coin);
		Assert.Equal(GameManager.config.initialGem, GameManager.gem);
		TokenBox box = TokenBox.Create(new GameObject("Canvas").transform);
		int seen = -1;
		// seen starts at -1 so that a missing onGemChanged call is caught.
		Action<int> onGem = count => seen = count;
		GameManager.onGemChanged += onGem;
		GameManager.AddCoin(50, "test");
		GameManager.ReduceGem(20, "test");
		GameManager.AddFlag(3, "test");
		GameManager.onGemChanged -= onGem;
		// The handler is removed before the asserts so the static event holds nothing from this
		// test.
		Assert.Equal(GameManager.config.initialGem - 20, seen);
		Assert.Equal((GameManager.config.initialCoin + 50).ToString(), box.cccoinCount_Text.text);
		Assert.Equal("3", box.ccflagCount_Text.text);

		// A destroyed box is unsubscribed: its text stays as it was.
		Text coinText = box.cccoinCount_Text;
		UnityEngine.Object.Destroy(box.gameObject);
		// The step lets the Destroy take effect before more coins are added.
		Host.Step(0.1f);
		GameManager.AddCoin(1, "test");
		Assert.Equal((GameManager.config.initialCoin + 50).ToString(), coinText.text);

		Reload();
		// The +51 is the 50 added while the box lived plus the 1 added after it was destroyed.
		Assert.Equal(GameManager.config.initialCoin + 51, GameManager.coin);
		Assert.Equal(GameManager.config.initialGem - 20, GameManager.gem);
		Assert.Equal(3, GameManager.flag);
	}

	[Fact]
	public void SigninIsOnceADayUpToTheTableRows()
	{
		Fresh();
		int days = SigninTemplate.Dic().Count;
		int signins = 0;
		GameManager.onSignin += () => signins++;
		Assert.True(GameManager.canSignin);
		// Incrementing signinTimes is itself the sign-in: it raises onSignin and saves the next
		// midnight as nextSigninTime.
		GameManager.signinTimes++;
		Assert.False(GameManager.canSignin);
		Assert.Equal(days - 1, GameManager.signinRemainingTimes);
		Assert.Equal(1, signins);
		Assert.Equal(GameManager.nextDay00Time.ToString(), YHPlayerPrefs.GetString("nextSigninTime"));

		// The next day: the saved next sign-in time has passed.
		YHPlayerPrefs.SetString("nextSigninTime", (GameManager.nowTime - 1).ToString());
		// Reload makes canSignin read the changed nextSigninTime.
		Reload();
		Assert.True(GameManager.canSignin);
		Assert.Equal(1, GameManager.signinTimes);

		// Every row taken: no sign-in even on a later day.
		GameManager.signinTimes = days;
		// A nextSigninTime of 0 is long past, so only the used-up row count stops sign-in here.
		YHPlayerPrefs.SetString("nextSigninTime", "0");
		Reload();
		Assert.False(GameManager.canSignin);
		// onSignin is cleared because the lambda added above was never removed.
		GameManager.onSignin = null;
	}

	[Fact]
	public void RewardsFollowTheConfig()
	{
		Fresh();
		CommonConfigTemplate config = GameManager.config;
		// A score of 2 at rank 1 pays 2 × DefeatPlayerCoinReward plus RankCoinRewards[0]; ranks
		// are 1-based.
		Assert.Equal(2 * config.DefeatPlayerCoinReward + config.RankCoinRewards[0], GameManager.GetRewards(2, 1));
		Assert.Equal(config.RankCoinRewards[config.RankCoinRewards.Count - 1], GameManager.GetRankRewards(config.RankCoinRewards.Count));
		// Ranks past the table, and rank 0, pay nothing.
		Assert.Equal(0, GameManager.GetRankRewards(config.RankCoinRewards.Count + 1));
		Assert.Equal(0, GameManager.GetRankRewards(0));

		// A sensitivityFactor of 1 maps to Sensitivity_max.
		GameManager.sensitivityFactor = 1f;
		Assert.Equal(config.Sensitivity_max, GameManager.sensitivityValue);
	}

	[Fact]
	public void TextsRanksAndDistances()
	{
		Fresh();
		Assert.Equal("Level 3", GameManager.GetText("level_title", 3));
		// An unknown key comes back as the key itself.
		Assert.Equal("no_such_key", GameManager.GetText("no_such_key"));
		// 11 to 13 keep th, while 21 and 102 take st and nd from their last digit.
		Assert.Equal("1st 2nd 3rd 4th 11th 12th 13th 21st 102nd", string.Join(" ", Array.ConvertAll(new[] { 1, 2, 3, 4, 11, 12, 13, 21, 102 }, GameManager.GetRank)));
		Assert.Equal("850m", 850.KM());
		// Below 1000 the value shows in metres; 1200 shows as 1.2km.
		Assert.Equal("1.2km", 1200.KM());
	}

	[Fact]
	public void NationalDayFollowsItsRow()
	{
		Fresh();
		NationalDayEvent activity = new NationalDayEvent { key = "100000" };
		// Row 100000 is swapped for a controlled row and put back in finally; if the row was
		// missing, original is null and null goes back.
		TableManager.GetInstance().NationalDayEvents.TryGetValue(100000, out NationalDayEvent original);
		TableManager.GetInstance().NationalDayEvents[100000] = activity;
		try
		{
			DateTime now = DateTime.Now;
			// Times are written in the sortable s format. Starting tomorrow, the activity exists
			// but is not running, so no time remains.
			activity.startTime = now.AddDays(1).ToString("s");
			activity.endTime = now.AddDays(3).ToString("s");
			Assert.True(GameManager.hasNationalDayActivity);
			Assert.False(GameManager.isInNationalDay);
			Assert.Equal(0L, GameManager.remainingNationalDayTime);

			activity.startTime = now.AddDays(-1).ToString("s");
			Assert.True(GameManager.isInNationalDay);
			// An end 3 days away, less the moment since now, reads 2D 23H 59M.
			Assert.StartsWith("2D 23H 59M", GameManager.nationalDayCountdownString);

			// Once the end has passed, the activity no longer counts as existing at all.
			activity.endTime = now.AddSeconds(-1).ToString("s");
			Assert.False(GameManager.hasNationalDayActivity);
			Assert.False(GameManager.isInNationalDay);
		}
		finally
		{
			TableManager.GetInstance().NationalDayEvents[100000] = original;
		}
	}

	[Fact]
	public void RewardBoxGetAddsTheCurrencyFliesItToTheTokenBoxAndCloses()
	{
		Fresh();
		int gem = GameManager.gem;
		TokenBox box = TokenBox.Create(new GameObject("Canvas").transform);
		RewardBox.Create(RewardBox.RewardType.gem, 30);
		Host.Step(0.1f);
		Assert.True(Host.Click("RewardBox(Clone)/RewardBox/get"));
		Assert.Equal(gem + 30, GameManager.gem);
		Assert.Equal((gem + 30).ToString(), box.ccgemCount_Text.text);
		Assert.NotNull(Host.Find("Canvas/TokenBox(Clone)/TokenBox/FlyGem(Clone)"));
		// After 1 second both the box and the flying gem are gone.
		Host.Run(1f);
		Assert.Null(Host.Find("RewardBox(Clone)"));
		Assert.Null(Host.Find("Canvas/TokenBox(Clone)/TokenBox/FlyGem(Clone)"));
	}

	[Fact]
	public void CurrencyTipShowsTheCountWithTheTargetsIconAndReplacesTheLastTip()
	{
		Map1Controller race = RaceTests.StartRace(1);
		Transform target = TokenBox.Create(race.canvas).ccgemIconTransform;
		// A tip aimed at the gem icon shows the gem sprite and the count as given.
		CurrencyTips.Show(5, target, true);
		CurrencyTips first = Host.Find("CurrencyTips(Clone)").GetComponent<CurrencyTips>();
		Assert.Equal("5", first.cccount_Text.text);
		Assert.Equal("gem", first.ccicon_Image.sprite.name);
		CurrencyTips.Show(-3, target);
		Host.Step(0.1f);
		// Showing a new tip removes the previous one.
		Assert.True(first == null);
		Assert.Equal("-3", Host.Find("CurrencyTips(Clone)").GetComponent<CurrencyTips>().cccount_Text.text);
	}

	[Fact]
	public void OnlineTimeIsTrackedAtMostOncePerInterval()
	{
		Fresh();
		int tracked = 0;
		Application.LogCallback onLog = (text, stack, type) => { if (text.Contains("analytics online_time")) tracked++; };
		Application.logMessageReceived += onLog;
		try
		{
			// Losing focus after 10 seconds tracks nothing.
			Host.Run(10f, 1f);
			Host.Focus(false);
			Assert.Equal(0, tracked);
			// At 40 seconds the first focus loss tracks once, and an immediate second loss does
			// not.
			Host.Run(30f, 1f);
			Host.Focus(false);
			Host.Focus(false);
			Assert.Equal(1, tracked);
		}
		finally
		{
			Application.logMessageReceived -= onLog;
		}
	}
}
