using System;
using System.Collections.Generic;
using System.Globalization;
using Common;
using DG.Tweening;
using LitJson;
using UnityEngine;

/// <summary>
/// Declared static so it can host the KM and GetAttributeIndex extension methods. C# allows
/// extension methods only in a non-generic static class.
/// </summary>
public static class GameManager {
	public enum eAdsTag
	{
		/// <summary>
		/// none is 0, the default of eAdsTag, so an unset tag reads as none.
		/// </summary>
		none = 0,
		banner_game = 1,
		inter_end = 2,
		reward_game_continue = 3,
		reward_game_result_getfree = 4,
		reward_shop_motor = 5,
		reward_shop_weapon = 6,
		reward_trial_motor = 7,
		reward_trial_weapon = 8,
		reward_gem_getfree = 9,
		reward_signin_getfree = 10,
		reward_complete_task = 11,
		reward_refresh_task = 12,
		reward_game_bonus_result_getfree = 13,
		reward_shop_weapon_upgrade = 14,
		reward_home_weapon_upgrade = 15,
		reward_shop_motor_upgrade = 16,
		reward_home_motor_upgrade = 17,
		reward_change_motor = 18,
		reward_change_weapon = 19,
		reward_shield = 20
	}

	/// <summary>
	/// Numbering starts at 1, so default(eTrack_ad_position_type) and any zero value match no named
	/// member. The same holds for the other tracking enums that start at 1.
	/// </summary>
	public enum eTrack_ad_position_type
	{
		lottery = 1,
		revive = 2,
		multipleRewards = 3,
		getPower = 4,
		unlockItem = 5,
		unlockLevel = 6,
		accelerate = 7,
		upgrade = 8,
		skip = 9,
		save = 10,
		task = 11,
		share = 12
	}

	public enum eTrackAdBehavior
	{
		/// <summary>
		/// Numbering starts at 0, so an unset eTrackAdBehavior reads as gt_ad_button_show.
		/// </summary>
		gt_ad_button_show = 0,
		gt_ad_button_click = 1,
		gt_ad_click = 2,
		gt_ad_show = 3,
		gt_ad_show_end = 4
	}

	public enum eTrackGuideType
	{
		trialstick = 1,
		getstick = 2,
		buystick = 3,
		usestick = 4,
		upgradestick = 5
	}

	public enum eTrackClickButtonType
	{
		signin = 1,
		task = 2,
		weapon = 3,
		motor = 4,
		rate_unlike = 5,
		rate_like = 6,
		redeemcode = 7
	}

	public enum eTrackActivityType
	{
		signin = 1,
		task = 2
	}

	public enum EndPlayType
	{
		/// <summary>
		/// incomplete is 0, which makes it the default EndPlayType.
		/// </summary>
		incomplete = 0,
		success = 1,
		fail = 2
	}

	public class AdsControlInformation
	{
		public bool open;

		public int maxTimes;

		public int cdSeconds;

		public int openLevel;

		private string name;

		/// <summary>
		/// When this tag's last ad finished (unscaled game time); the cool-down counts from here.
		/// </summary>
		public float lastPlayTime = float.MinValue;

		public AdsControlInformation(string name)
		{
			this.name = name;
		}

		public int dayRemainTimes
		{
			get
			{
				return YHPlayerPrefs.GetInt(this.dayRemainTimesKey, this.maxTimes);
			}
			set
			{
				YHPlayerPrefs.SetInt(this.dayRemainTimesKey, value);
			}
		}

		private string dayRemainTimesKey
		{
			get
			{
				return "ads_" + this.name + "_" + GameManager.nowDay;
			}
		}
	}

	private static long firstLaunchTicks;

	/// <summary>
	/// Holds at most one entry per ad tag, since dictionary keys are unique.
	/// </summary>
	private static Dictionary<eAdsTag, AdsControlInformation> AdsCIs;

	/// <summary>
	/// This static field holds eAdsTag.none until it is first assigned.
	/// </summary>
	private static eAdsTag sLastPlayAdsTag;

	private static float sLastInterstitialAdTime;

	/// <summary>
	/// Unlike the event members, these Action fields can be invoked or overwritten by any caller.
	/// Assigning with = drops every earlier subscriber.
	/// </summary>
	public static Action onAdsRemoved;

	public static Action<string, string> onIapRestored;

	public static Action onSignin;

	private static int sSigninTimes;

	private static long sNextSigninTime;

	public static Action onRealNameVerifiedStateChanged;

	private static bool sNeedRealNameVerified;

	private const int kMaxRateInGameTimes = 3;

	private static OnlineTime sOnlineTime;

	private static readonly YHApplication.IapProduct sNoadsIapProduct = new YHApplication.IapProduct("noads", "$1.99");

	/// <summary>
	/// The player's level: the number of the level the player plays next (1 at the start). Kept in
	/// the save; the race raises it when a level is passed.
	/// </summary>
	public static int playerLevel
	{
		get
		{
			return YHPlayerPrefs.GetInt("playerLevel", 1);
		}
		set
		{
			YHPlayerPrefs.SetInt("playerLevel", value);
		}
	}

	public static bool isPlayIn24hours
	{
		get
		{
			return nowTime - firstLaunchTicks < TimeSpan.TicksPerDay;
		}
	}

	public static int nowDay
	{
		get
		{
			return (int)(nowTime / TimeSpan.TicksPerDay);
		}
	}

	public static long nowTime
	{
		get
		{
			return DateTime.Now.Ticks;
		}
	}

	public static long nextDay00Time
	{
		get
		{
			return (nowDay + 1) * TimeSpan.TicksPerDay;
		}
	}

	public static bool isInNationalDay
	{
		get
		{
			return hasNationalDayActivity && nowTime >= DateTime.Parse(nationalDayEvent.startTime).Ticks;
		}
	}

	public static long remainingNationalDayTime
	{
		get
		{
			return isInNationalDay ? DateTime.Parse(nationalDayEvent.endTime).Ticks - nowTime : 0L;
		}
	}

	public static string nationalDayCountdownString
	{
		get
		{
			TimeSpan timeSpan = new TimeSpan(remainingNationalDayTime);
			return $"{timeSpan.Days}D {timeSpan.Hours}H {timeSpan.Minutes}M {timeSpan.Seconds}S";
		}
	}

	/// <summary>
	/// True while the activity row (NationalDayEvents[100000]) is there and has not ended.
	/// </summary>
	public static bool hasNationalDayActivity
	{
		get
		{
			NationalDayEvent activity = nationalDayEvent;
			return activity != null && nowTime < DateTime.Parse(activity.endTime).Ticks;
		}
	}

	private static NationalDayEvent nationalDayEvent
	{
		get
		{
			NationalDayEvent activity;
			TableManager.GetInstance().NationalDayEvents.TryGetValue(100000, out activity);
			return activity;
		}
	}

	private static int playRewardsVideoTimes
	{
		get
		{
			return YHPlayerPrefs.GetInt("playRewardsVideoTimes");
		}
		set
		{
			YHPlayerPrefs.SetInt("playRewardsVideoTimes", value);
		}
	}

	private static int RateInGameTimes
	{
		get
		{
			return YHPlayerPrefs.GetInt("RateInGameTimes");
		}
		set
		{
			YHPlayerPrefs.SetInt("RateInGameTimes", value);
		}
	}

	private static int LastRateInGameDay
	{
		get
		{
			return YHPlayerPrefs.GetInt("LastRateInGameDay");
		}
		set
		{
			YHPlayerPrefs.SetInt("LastRateInGameDay", value);
		}
	}

	/// <summary>
	/// This is a static event, so subscribers stay referenced for the app's lifetime. Objects that
	/// subscribe should unsubscribe when they are destroyed.
	/// </summary>
	public static event Action<int> onCoinChanged;

	public static int coin
	{
		get
		{
			return YHPlayerPrefs.GetInt("coin", config.initialCoin);
		}
		// Because the setter is private, code outside this class changes the balance only through
		// AddCoin and ReduceCoin.
		private set
		{
			YHPlayerPrefs.SetInt("coin", value);
		}
	}

	public static event Action<int> onGemChanged;

	public static int gem
	{
		get
		{
			return YHPlayerPrefs.GetInt("gem", config.initialGem);
		}
		// Because the setter is private, code outside this class changes the balance only through
		// AddGem and ReduceGem.
		private set
		{
			YHPlayerPrefs.SetInt("gem", value);
		}
	}

	public static event Action<int> onFlagChanged;

	public static int flag
	{
		get
		{
			return YHPlayerPrefs.GetInt("flag", 0);
		}
		// Because the setter is private, code outside this class changes the balance only through
		// AddFlag and ReduceFlag.
		private set
		{
			YHPlayerPrefs.SetInt("flag", value);
		}
	}

	public static YHApplication.IapProduct noadsIapProduct
	{
		get
		{
			return sNoadsIapProduct;
		}
	}

	public static bool hasRemoveAds
	{
		get
		{
			return YHPlayerPrefs.GetInt("hasRemoveAds") == 1;
		}
	}

	public static CommonConfigTemplate config { get; private set; }

	/// <summary>
	/// Whether the rating guide may be shown now: at most kMaxRateInGameTimes in all, once a day.
	/// </summary>
	public static bool ratingsGuide
	{
		get
		{
			return RateInGameTimes < kMaxRateInGameTimes && LastRateInGameDay != nowDay;
		}
	}

	public static int gameRewardGetfreeMultiple
	{
		get
		{
			return config.GameReward_Getfree_Multiple;
		}
	}

	public static int getfreeGemRewardMultiple
	{
		get
		{
			return config.GetfreeGem_Reward_Multiple;
		}
	}

	public static int getfreeGemRewardCount
	{
		get
		{
			return config.GetfreeGem_Reward_Count;
		}
	}

	public static int signinGetfreeMultiple
	{
		get
		{
			return config.Signin_Getfree_Multiple;
		}
	}

	public static event Action onSensitivityChanged;

	/// <summary>
	/// The player's setting from 0 to 1; sensitivityValue maps it onto the config's range.
	/// </summary>
	public static float sensitivityFactor
	{
		get
		{
			return YHPlayerPrefs.GetFloat("sensitivityFactor", 0.5f);
		}
		set
		{
			YHPlayerPrefs.SetFloat("sensitivityFactor", value);
			if (onSensitivityChanged != null)
			{
				onSensitivityChanged();
			}
		}
	}

	public static float sensitivityValue
	{
		get
		{
			return Mathf.Lerp(config.Sensitivity_min, config.Sensitivity_max, sensitivityFactor);
		}
	}

	/// <summary>
	/// Days signed in so far. Setting it records today's sign-in: the next one opens at the next
	/// midnight.
	/// </summary>
	public static int signinTimes
	{
		get
		{
			return sSigninTimes;
		}
		set
		{
			sSigninTimes = value;
			sNextSigninTime = nextDay00Time;
			YHPlayerPrefs.SetInt("signinTimes", sSigninTimes);
			YHPlayerPrefs.SetString("nextSigninTime", sNextSigninTime.ToString());
			if (onSignin != null)
			{
				onSignin();
			}
		}
	}

	public static int signinRemainingTimes
	{
		get
		{
			return SigninTemplate.Dic().Count - sSigninTimes;
		}
	}

	public static bool canSignin
	{
		get
		{
			return signinRemainingTimes > 0 && nowTime >= sNextSigninTime;
		}
	}

	public static bool guideFirstTrial
	{
		get
		{
			return YHPlayerPrefs.GetInt("guideFirstTrial") == 1;
		}
		set
		{
			YHPlayerPrefs.SetInt("guideFirstTrial", value ? 1 : 0);
		}
	}

	public static bool guideFirstTrialGet
	{
		get
		{
			return YHPlayerPrefs.GetInt("guideFirstTrialGet") == 1;
		}
		set
		{
			YHPlayerPrefs.SetInt("guideFirstTrialGet", value ? 1 : 0);
		}
	}

	public static bool guideFirstBuy
	{
		get
		{
			return YHPlayerPrefs.GetInt("guideFirstBuy") == 1;
		}
		set
		{
			YHPlayerPrefs.SetInt("guideFirstBuy", value ? 1 : 0);
		}
	}

	public static bool guideFirstUse
	{
		get
		{
			return YHPlayerPrefs.GetInt("guideFirstUse") == 1;
		}
		set
		{
			YHPlayerPrefs.SetInt("guideFirstUse", value ? 1 : 0);
		}
	}

	public static bool guideFirstUpgrade
	{
		get
		{
			return YHPlayerPrefs.GetInt("guideFirstUpgrade") == 1;
		}
		set
		{
			YHPlayerPrefs.SetInt("guideFirstUpgrade", value ? 1 : 0);
		}
	}

	public static bool needRealNameVerified
	{
		get
		{
			return sNeedRealNameVerified;
		}
		set
		{
			if (sNeedRealNameVerified != value)
			{
				sNeedRealNameVerified = value;
				YHPlayerPrefs.SetInt("needRealNameVerified", value ? 1 : 0);
				if (onRealNameVerifiedStateChanged != null)
				{
					onRealNameVerifiedStateChanged();
				}
			}
		}
	}

	public static bool needRevenge
	{
		get
		{
			return YHPlayerPrefs.GetInt("needRevenge") == 1;
		}
		set
		{
			YHPlayerPrefs.SetInt("needRevenge", value ? 1 : 0);
		}
	}

	public static eTrack_ad_position_type AdsTag2AdType(eAdsTag tag)
	{
		switch (tag)
		{
			case eAdsTag.reward_game_continue:
				return eTrack_ad_position_type.revive;
			case eAdsTag.reward_game_result_getfree:
			case eAdsTag.reward_game_bonus_result_getfree:
			case eAdsTag.reward_signin_getfree:
				return eTrack_ad_position_type.multipleRewards;
			case eAdsTag.reward_shop_motor:
			case eAdsTag.reward_shop_weapon:
			case eAdsTag.reward_trial_motor:
			case eAdsTag.reward_trial_weapon:
			case eAdsTag.reward_change_motor:
			case eAdsTag.reward_change_weapon:
				return eTrack_ad_position_type.unlockItem;
			case eAdsTag.reward_gem_getfree:
				return eTrack_ad_position_type.lottery;
			case eAdsTag.reward_complete_task:
			case eAdsTag.reward_refresh_task:
				return eTrack_ad_position_type.task;
			case eAdsTag.reward_shop_weapon_upgrade:
			case eAdsTag.reward_home_weapon_upgrade:
			case eAdsTag.reward_shop_motor_upgrade:
			case eAdsTag.reward_home_motor_upgrade:
				return eTrack_ad_position_type.upgrade;
			case eAdsTag.reward_shield:
				return eTrack_ad_position_type.getPower;
		}
		return default(eTrack_ad_position_type);
	}

	public static string AdType2Description(eTrack_ad_position_type type)
	{
		return type.ToString();
	}

	/// <summary>
	/// One entry per tag from Config/AdsControl.json: { "tag": { "open", "maxTimes", "cdSeconds",
	/// "openLevel" } }.
	/// </summary>
	public static void InitAdsControlInformation()
	{
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>("Config/AdsControl").text);
		AdsCIs = new Dictionary<eAdsTag, AdsControlInformation>();
		foreach (eAdsTag tag in Enum.GetValues(typeof(eAdsTag)))
		{
			JsonData row = data[tag.ToString()];
			AdsControlInformation information = new AdsControlInformation(tag.ToString());
			information.open = (bool)row["open"];
			information.maxTimes = (int)row["maxTimes"];
			information.cdSeconds = (int)row["cdSeconds"];
			information.openLevel = (int)row["openLevel"];
			AdsCIs[tag] = information;
		}
	}

	private static void OnADWasClicked()
	{
		TrackAd(eTrackAdBehavior.gt_ad_click, sLastPlayAdsTag);
	}

	/// <summary>
	/// Starts the interstitial interval again from now.
	/// </summary>
	public static void ResetInterstitialAdTime()
	{
		sLastInterstitialAdTime = Time.unscaledTime;
	}

	/// <summary>
	/// The interval is inter_end's cdSeconds. The callback runs whether or not an ad was shown.
	/// </summary>
	public static void PlayInterstitialAd(Action callback = null)
	{
		AdsControlInformation information = AdsCIs[eAdsTag.inter_end];
		if (hasRemoveAds || !information.open || playerLevel < information.openLevel || Time.unscaledTime - sLastInterstitialAdTime < information.cdSeconds || !YHApplication.Instance.IsInterstitialAdAvailableForTag(eAdsTag.inter_end.ToString()))
		{
			if (callback != null)
			{
				callback();
			}
			return;
		}
		sLastInterstitialAdTime = Time.unscaledTime;
		sLastPlayAdsTag = eAdsTag.inter_end;
		TrackAd(eTrackAdBehavior.gt_ad_show, eAdsTag.inter_end);
		YHApplication.Instance.ShowInterstitialAdForTag(eAdsTag.inter_end.ToString(), () =>
		{
			TrackAd(eTrackAdBehavior.gt_ad_show_end, eAdsTag.inter_end);
			if (callback != null)
			{
				callback();
			}
		});
	}

	public static bool CanPlayRewardsVideoAds(eAdsTag adsTag)
	{
		AdsControlInformation information = AdsCIs[adsTag];
		return information.open && playerLevel >= information.openLevel && information.dayRemainTimes > 0 && Time.unscaledTime - information.lastPlayTime >= information.cdSeconds && YHApplication.Instance.IsIncentivizedAdAvailableForTag(adsTag.ToString());
	}

	/// <summary>
	/// Refused (callback false) when CanPlayRewardsVideoAds says no. A finished ad counts toward
	/// the day's limit and starts the cool-down.
	/// </summary>
	public static void PlayRewardsVideoAds(eAdsTag adsTag, Action<bool> callback)
	{
		if (!CanPlayRewardsVideoAds(adsTag))
		{
			Debug.Log("[GameManager] rewarded ad refused: " + adsTag);
			if (callback != null)
			{
				callback(false);
			}
			return;
		}
		sLastPlayAdsTag = adsTag;
		TrackAd(eTrackAdBehavior.gt_ad_show, adsTag);
		YHApplication.Instance.ShowIncentivizedAdForTag(adsTag.ToString(), result =>
		{
			if (result)
			{
				AdsControlInformation information = AdsCIs[adsTag];
				information.dayRemainTimes--;
				information.lastPlayTime = Time.unscaledTime;
				playRewardsVideoTimes++;
			}
			TrackAd(eTrackAdBehavior.gt_ad_show_end, adsTag, result ? "success" : "fail");
			if (callback != null)
			{
				callback(result);
			}
		});
	}

	public static void ShowBanner()
	{
		AdsControlInformation information = AdsCIs[eAdsTag.banner_game];
		if (!hasRemoveAds && information.open && playerLevel >= information.openLevel)
		{
			YHApplication.Instance.ShowBanner(false, eAdsTag.banner_game.ToString());
		}
	}

	/// <summary>
	/// Rates in the store's in-game dialog where the platform has one, else by the store's page;
	/// only while ratingsGuide allows it. The callback runs in every case.
	/// </summary>
	public static void RateInGame(Action callback)
	{
		if (ratingsGuide)
		{
			RateInGameTimes++;
			LastRateInGameDay = nowDay;
			if (YHApplication.Instance.CanRateInGame())
			{
				YHApplication.Instance.RateInGame();
			}
			else
			{
				YHApplication.Instance.RateByUrl();
			}
		}
		if (callback != null)
		{
			callback();
		}
	}

	public static void AddCoin(int count, string type)
	{
		coin += count;
		if (onCoinChanged != null)
		{
			onCoinChanged(coin);
		}
		TrackGetCoins("coin", type, count, coin);
	}

	public static void ReduceCoin(int count, string type)
	{
		coin -= count;
		if (onCoinChanged != null)
		{
			onCoinChanged(coin);
		}
		TrackCostCoins("coin", type, count, coin);
	}

	public static void AddGem(int count, string type)
	{
		gem += count;
		if (onGemChanged != null)
		{
			onGemChanged(gem);
		}
		TrackGetCoins("gem", type, count, gem);
	}

	public static void ReduceGem(int count, string type)
	{
		gem -= count;
		if (onGemChanged != null)
		{
			onGemChanged(gem);
		}
		TrackCostCoins("gem", type, count, gem);
	}

	public static void AddFlag(int count, string type)
	{
		flag += count;
		if (onFlagChanged != null)
		{
			onFlagChanged(flag);
		}
		TrackGetCoins("flag", type, count, flag);
	}

	public static void ReduceFlag(int count, string type)
	{
		flag -= count;
		if (onFlagChanged != null)
		{
			onFlagChanged(flag);
		}
		TrackCostCoins("flag", type, count, flag);
	}

	/// <summary>
	/// A distance in metres, short form: "850m", "1.2km".
	/// </summary>
	public static string KM(this int target)
	{
		if (target < 1000)
		{
			return target + "m";
		}
		return (target / 1000f).ToString("0.#", CultureInfo.InvariantCulture) + "km";
	}

	public static void RemoveAds(Action<bool> callback = null)
	{
		YHApplication.Instance.IapBuy(noadsIapProduct.productIdentifier, (success, productIdentifier, receipt) =>
		{
			if (success)
			{
				OnAdsRemoved();
			}
			if (callback != null)
			{
				callback(success);
			}
		});
	}

	public static void Restore(Action callback = null)
	{
		YHApplication.Instance.IapRestore((productIdentifiers, receipts) =>
		{
			if (productIdentifiers != null && productIdentifiers.Contains(noadsIapProduct.productIdentifier))
			{
				OnAdsRemoved();
			}
			for (int i = 0; productIdentifiers != null && onIapRestored != null && i < productIdentifiers.Count; i++)
			{
				onIapRestored(productIdentifiers[i], receipts != null && i < receipts.Count ? receipts[i] : null);
			}
			if (callback != null)
			{
				callback();
			}
		});
	}

	private static void OnAdsRemoved()
	{
		YHPlayerPrefs.SetInt("hasRemoveAds", 1);
		YHApplication.Instance.HideBanner();
		if (onAdsRemoved != null)
		{
			onAdsRemoved();
		}
	}

	public static void Track(string eventName, Dictionary<string, object> parameters, string eventToken = null)
	{
		YHApplication.Instance.AnalyticsCustom(eventName, parameters);
		if (eventToken != null)
		{
			YHApplication.Instance.AnalyticsCustomWithEventToken(eventName, eventToken);
		}
	}

	/// <summary>
	/// A call like Track(name, null, null) matches both this overload and the dictionary overload,
	/// so it fails to compile. Cast the null to pick one.
	/// </summary>
	public static void Track(string eventName, string key, object value)
	{
		YHApplication.Instance.AnalyticsCustom(eventName, key, value);
	}

	public static void Track(string eventName)
	{
		YHApplication.Instance.AnalyticsCustom(eventName);
	}

	public static void TrackAd(eTrackAdBehavior behavior, eAdsTag adsTag, string result = "")
	{
		Track(behavior.ToString(), new Dictionary<string, object>
		{
			{ "ad_position_type", AdType2Description(AdsTag2AdType(adsTag)) },
			{ "ad_tag", adsTag.ToString() },
			{ "result", result }
		});
	}

	public static void TrackWithEventToken(string eventName, string iOS_eventToken, string android_gp_eventToken)
	{
#if UNITY_IOS
		YHApplication.Instance.AnalyticsCustomWithEventToken(eventName, iOS_eventToken);
#else
		YHApplication.Instance.AnalyticsCustomWithEventToken(eventName, android_gp_eventToken);
#endif
	}

	public static void TrackGuide(eTrackGuideType step)
	{
		Track("guide", "step", step.ToString());
	}

	public static void TrackClickButton(eTrackClickButtonType type)
	{
		Track("click_button", "type", type.ToString());
	}

	public static void TrackActivity(eTrackActivityType type, string reward_name, int reward_num, object ext)
	{
		Track("activity", new Dictionary<string, object>
		{
			{ "type", type.ToString() },
			{ "reward_name", reward_name },
			{ "reward_num", reward_num },
			{ "ext", ext }
		});
	}

	public static void TrackEndPlay_Incomplete(float duration, int kill_num, float percentage, int rank, int continueTimes)
	{
		TrackEndPlay(EndPlayType.incomplete, duration, kill_num, percentage, rank, "", continueTimes, "", 0, 0, 0);
	}

	public static void TrackEndPlay(EndPlayType endPlayType, float duration, int kill_num, float percentage, int rank, string deathType, int continueTimes, string behavior, int leveldiamond, int multipleCoin, int levelEndCoin)
	{
		Track("end_play", new Dictionary<string, object>
		{
			{ "type", endPlayType.ToString() },
			{ "level", playerLevel },
			{ "duration", duration },
			{ "kill_num", kill_num },
			{ "percentage", percentage },
			{ "rank", rank },
			{ "death_type", deathType },
			{ "continue_times", continueTimes },
			{ "behavior", behavior },
			{ "level_diamond", leveldiamond },
			{ "multiple_coin", multipleCoin },
			{ "level_end_coin", levelEndCoin }
		});
	}

	public static void TrackGetEqu(ShopData.ItemType type, string key, QualityTemplate quality, string method)
	{
		Track("get_equ", new Dictionary<string, object>
		{
			{ "type", type.ToString() },
			{ "key", key },
			{ "quality", quality.key },
			{ "method", method }
		});
	}

	public static void TrackGetCoins(string coin_type, string method, int coin_num, int coin_left)
	{
		Track("get_coins", new Dictionary<string, object>
		{
			{ "coin_type", coin_type },
			{ "method", method },
			{ "coin_num", coin_num },
			{ "coin_left", coin_left }
		});
	}

	public static void TrackCostCoins(string coin_type, string method, int coin_num, int coin_left)
	{
		Track("cost_coins", new Dictionary<string, object>
		{
			{ "coin_type", coin_type },
			{ "method", method },
			{ "coin_num", coin_num },
			{ "coin_left", coin_left }
		});
	}

	/// <summary>
	/// Makes every particle system under node simulate in customSimulationSpace's space.
	/// </summary>
	public static void TranslateEffectSimulationWorldToCustom(Transform node, Transform customSimulationSpace)
	{
		foreach (ParticleSystem particleSystem in node.GetComponentsInChildren<ParticleSystem>(true))
		{
			ParticleSystem.MainModule main = particleSystem.main;
			main.simulationSpace = ParticleSystemSimulationSpace.Custom;
			main.customSimulationSpace = customSimulationSpace;
		}
	}

	/// <summary>
	/// The effect starts at begin, moves to end in 0.6s and is destroyed there.
	/// </summary>
	public static void PlayFlyEffect(string path, Transform begin, Transform end)
	{
		Transform effect = PlayEffect(path, end.parent);
		effect.position = begin.position;
		effect.DOMove(end.position, 0.6f).SetEase(Ease.InQuad).OnComplete(() => UnityEngine.Object.Destroy(effect.gameObject));
	}

	/// <summary>
	/// The fly effects end on the token box's icons; with no token box on screen nothing flies.
	/// </summary>
	public static void FlyCoinFrom(Transform begin)
	{
		if (TokenBox.instance != null)
		{
			PlayFlyEffect("Effects/FlyCoin", begin, TokenBox.instance.cccoinIconTransform);
		}
	}

	public static void FlyGemFrom(Transform begin)
	{
		if (TokenBox.instance != null)
		{
			PlayFlyEffect("Effects/FlyGem", begin, TokenBox.instance.ccgemIconTransform);
		}
	}

	public static void FlyFlagFrom(Transform begin)
	{
		if (TokenBox.instance != null)
		{
			PlayFlyEffect("Effects/FlyFlag", begin, TokenBox.instance.ccflagIconTransform);
		}
	}

	public static void PlayFlash(Transform parent)
	{
		PlayTimedEffect("Effects/Flash", parent, 0.5f);
	}

	/// <summary>
	/// Instantiates the effect view at name (a path under Resources) under parent.
	/// </summary>
	public static Transform PlayEffect(string name, Transform parent)
	{
		return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(name), parent).transform;
	}

	/// <summary>
	/// Like PlayEffect, and the effect is destroyed after delayDestroy seconds.
	/// </summary>
	public static Transform PlayTimedEffect(string name, Transform parent, float delayDestroy = 0f)
	{
		Transform effect = PlayEffect(name, parent);
		UnityEngine.Object.Destroy(effect.gameObject, delayDestroy);
		return effect;
	}

	/// <summary>
	/// Tweens Time.timeScale to timeScale in duration seconds of real time, after delay.
	/// </summary>
	public static void SetTimeScale(float timeScale, float duration = 0.3f, float delay = 0f)
	{
		DOTween.To(() => Time.timeScale, x => Time.timeScale = x, timeScale, duration).SetDelay(delay).SetUpdate(true);
	}

	public static int GetAttributeIndex(this WeaponTemplate target, WeaponAttributeTemplate attribute)
	{
		return target.attributeList.IndexOf(attribute);
	}

	public static int GetAttributeIndex(this MotorcycleTemplate target, MotorcycleAttributeTemplate attribute)
	{
		return target.attributeList.IndexOf(attribute);
	}

	/// <summary>
	/// The text of key in StringTemplate; a key with no row reads as itself.
	/// </summary>
	public static string GetText(string key)
	{
		StringTemplate template = StringTemplate.Tem(key);
		return template != null ? template.text : key;
	}

	/// <summary>
	/// GetText(key) with no extra arguments binds to the single-parameter overload, because C#
	/// prefers a normal-form match over an expanded params form.
	/// </summary>
	public static string GetText(string key, params object[] objs)
	{
		return string.Format(GetText(key), objs);
	}

	/// <summary>
	/// The rank in short form: 1st, 2nd, 3rd, 4th ... 11th, 12th, 13th, 21st.
	/// </summary>
	public static string GetRank(int rank)
	{
		if (rank % 100 / 10 != 1)
		{
			switch (rank % 10)
			{
				case 1:
					return rank + "st";
				case 2:
					return rank + "nd";
				case 3:
					return rank + "rd";
			}
		}
		return rank + "th";
	}

	public static int GetDefeatPlayerRewards(int defeatPlayerCount)
	{
		return defeatPlayerCount * config.DefeatPlayerCoinReward;
	}

	/// <summary>
	/// The coin reward of a finishing rank (1 = first); ranks past the config's list get nothing.
	/// </summary>
	public static int GetRankRewards(int rank)
	{
		return rank >= 1 && rank <= config.RankCoinRewards.Count ? config.RankCoinRewards[rank - 1] : 0;
	}

	public static int GetRewards(int defeatPlayerCount, int rank)
	{
		return GetDefeatPlayerRewards(defeatPlayerCount) + GetRankRewards(rank);
	}

	public static GameObject ShowFingerHint(Transform parent)
	{
		return PlayEffect("Effects/FingerHint", parent).gameObject;
	}

	/// <summary>
	/// Loads the tables and reads the save: call once at start, before any other member.
	/// Calling it again reloads the state from the save.
	/// </summary>
	public static void Init()
	{
		ConfigManager.Initialize();
		config = CommonConfigTemplate.Tem("common");

		string ticks = YHPlayerPrefs.GetString("firstLaunchTicks");
		if (ticks == null)
		{
			firstLaunchTicks = nowTime;
			YHPlayerPrefs.SetString("firstLaunchTicks", firstLaunchTicks.ToString());
		}
		else
		{
			firstLaunchTicks = long.Parse(ticks);
		}
		sSigninTimes = YHPlayerPrefs.GetInt("signinTimes");
		sNextSigninTime = long.Parse(YHPlayerPrefs.GetString("nextSigninTime", "0"));
		sNeedRealNameVerified = YHPlayerPrefs.GetInt("needRealNameVerified") == 1;

		InitAdsControlInformation();

		if (sOnlineTime == null)
		{
			sOnlineTime = new GameObject("OnlineTime").AddComponent<OnlineTime>();
		}
	}
}
