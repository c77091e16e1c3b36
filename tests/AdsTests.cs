/*
 * Checks the ad rules GameManager enforces. These are the daily and level limits and cooldowns on
 * rewarded videos, the minimum gap between interstitials, the paid remove-ads purchase and the
 * in-game rating prompt. Each test starts from GameManagerTests.Fresh, and Reload reads the save
 * back to prove that a limit persists.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// Returns whatever the callback set before PlayRewardsVideoAds returned; if the callback has
	/// not run by then, answer stays false and the play reads as refused.
	/// </summary>
	private static bool Play(GameManager.eAdsTag tag)
	{
		bool answer = false;
		GameManager.PlayRewardsVideoAds(tag, result => answer = result);
		return answer;
	}

	[Fact]
	public void RewardedAdsKeepTheDailyLimitAndTheCooldown()
	{
		GameManagerTests.Fresh();
		// reward_signin_getfree: one play a day.
		Assert.True(Play(GameManager.eAdsTag.reward_signin_getfree));
		Assert.False(Play(GameManager.eAdsTag.reward_signin_getfree));
		GameManagerTests.Reload();
		// After a reload the used play still counts, so the daily limit is kept in the save and
		// not only in memory.
		Assert.False(GameManager.CanPlayRewardsVideoAds(GameManager.eAdsTag.reward_signin_getfree));

		// reward_shield: opens at level 2, then 60 seconds between plays.
		Assert.False(Play(GameManager.eAdsTag.reward_shield));
		GameManager.playerLevel = 2;
		Assert.True(Play(GameManager.eAdsTag.reward_shield));
		// 59 seconds is still inside the cooldown; the further 2 seconds take it past 60, so the
		// third play succeeds.
		Host.Run(59f, 1f);
		Assert.False(Play(GameManager.eAdsTag.reward_shield));
		Host.Run(2f, 1f);
		Assert.True(Play(GameManager.eAdsTag.reward_shield));
	}

	[Fact]
	public void InterstitialsKeepTheirIntervalAndStopWhenAdsAreRemoved()
	{
		GameManagerTests.Fresh();
		GameManager.playerLevel = 3;
		int shown = 0, answered = 0;
		// Shows are counted from the analytics log line because PlayInterstitialAd's callback runs
		// whether or not an ad showed: answered reaches 3 while shown is only 1.
		Application.LogCallback onLog = (text, stack, type) => { if (text.Contains("analytics gt_ad_show {")) shown++; };
		Application.logMessageReceived += onLog;
		try
		{
			GameManager.ResetInterstitialAdTime();
			// Right after ResetInterstitialAdTime the interval has not passed, so nothing shows.
			GameManager.PlayInterstitialAd(() => answered++);
			Assert.Equal(0, shown);
			Host.Run(91f, 1f);
			GameManager.PlayInterstitialAd(() => answered++);
			// Straight after the shown ad this call falls inside the interval again.
			GameManager.PlayInterstitialAd(() => answered++);
			Assert.Equal(1, shown);
			Assert.Equal(3, answered);

			YHApplicationStandaloneImp.PassNextPurchase(GameManager.noadsIapProduct.productIdentifier);
			GameManager.RemoveAds();
			Host.Run(91f, 1f);
			// With ads removed, even a call made past the interval shows nothing.
			GameManager.PlayInterstitialAd();
			Assert.Equal(1, shown);
		}
		finally
		{
			Application.logMessageReceived -= onLog;
		}
	}

	[Fact]
	public void RemoveAdsIsUnpaidUnlessTheStandInPassesIt()
	{
		GameManagerTests.Fresh();
		int removed = 0;
		Action onRemoved = () => removed++;
		GameManager.onAdsRemoved += onRemoved;
		bool? paid = null;
		GameManager.RemoveAds(result => paid = result);
		// Restore runs before the asserts; the unpaid purchase must still leave hasRemoveAds false
		// and onAdsRemoved unraised.
		GameManager.Restore();
		Assert.False(paid);
		Assert.False(GameManager.hasRemoveAds);
		Assert.Equal(0, removed);

		YHApplicationStandaloneImp.PassNextPurchase(GameManager.noadsIapProduct.productIdentifier);
		GameManager.RemoveAds(result => paid = result);
		// The handler is removed before the asserts so the static event keeps nothing from this
		// test.
		GameManager.onAdsRemoved -= onRemoved;
		Assert.True(paid);
		Assert.Equal(1, removed);
		GameManagerTests.Reload();
		Assert.True(GameManager.hasRemoveAds);
	}

	[Fact]
	public void RatingIsOnceADayAndThreeTimesInAll()
	{
		GameManagerTests.Fresh();
		int answered = 0;
		for (int day = 0; day < 4; day++)
		{
			// Moving LastRateInGameDay back one day makes each pass a new day; ratingsGuide is
			// true on the first three days only.
			Assert.Equal(day < 3, GameManager.ratingsGuide);
			GameManager.RateInGame(() => answered++);
			Assert.False(GameManager.ratingsGuide);
			// The next day.
			YHPlayerPrefs.SetInt("LastRateInGameDay", GameManager.nowDay - 1);
		}
		// RateInGame answers on all four days, but only three of them count toward
		// RateInGameTimes.
		Assert.Equal(4, answered);
		Assert.Equal(3, YHPlayerPrefs.GetInt("RateInGameTimes"));
	}
}
