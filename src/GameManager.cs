using System;
using System.Collections.Generic;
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

		public int dayRemainTimes
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		private string days
		{
			get
			{
				return null;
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

	public static Action onSignin;

	private static int sSigninTimes;

	private static long sNextSigninTime;

	public static Action onRealNameVerifiedStateChanged;

	private static bool sNeedRealNameVerified;

	public static bool isPlayIn24hours
	{
		get
		{
			return false;
		}
	}

	public static int nowDay
	{
		get
		{
			return 0;
		}
	}

	public static long nowTime
	{
		get
		{
			return 0L;
		}
	}

	public static long nextDay00Time
	{
		get
		{
			return 0L;
		}
	}

	public static bool isInNationalDay
	{
		get
		{
			return false;
		}
	}

	public static long remainingNationalDayTime
	{
		get
		{
			return 0L;
		}
	}

	public static string nationalDayCountdownString
	{
		get
		{
			return null;
		}
	}

	public static bool hasNationalDayActivity
	{
		get
		{
			return false;
		}
	}

	private static int playRewardsVideoTimes
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	private static int RateInGameTimes
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	private static int LastRateInGameDay
	{
		get
		{
			return 0;
		}
		set
		{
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
			return 0;
		}
		// Because the setter is private, code outside this class changes the balance only through
		// AddCoin and ReduceCoin.
		private set
		{
		}
	}

	public static event Action<int> onGemChanged;

	public static int gem
	{
		get
		{
			return 0;
		}
		// Because the setter is private, code outside this class changes the balance only through
		// AddGem and ReduceGem.
		private set
		{
		}
	}

	public static event Action<int> onFlagChanged;

	public static int flag
	{
		get
		{
			return 0;
		}
		// Because the setter is private, code outside this class changes the balance only through
		// AddFlag and ReduceFlag.
		private set
		{
		}
	}

	public static YHApplication.IapProduct noadsIapProduct
	{
		get
		{
			return null;
		}
	}

	public static bool hasRemoveAds
	{
		get
		{
			return false;
		}
	}

	public static CommonConfigTemplate config { get; private set; }

	public static bool ratingsGuide
	{
		get
		{
			return false;
		}
	}

	public static int gameRewardGetfreeMultiple
	{
		get
		{
			return 0;
		}
	}

	public static int getfreeGemRewardMultiple
	{
		get
		{
			return 0;
		}
	}

	public static int getfreeGemRewardCount
	{
		get
		{
			return 0;
		}
	}

	public static int signinGetfreeMultiple
	{
		get
		{
			return 0;
		}
	}

	public static event Action onSensitivityChanged;

	public static float sensitivityFactor
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public static float sensitivityValue
	{
		get
		{
			return 0f;
		}
	}

	public static int signinTimes
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public static int signinRemainingTimes
	{
		get
		{
			return 0;
		}
	}

	public static bool canSignin
	{
		get
		{
			return false;
		}
	}

	public static bool guideFirstTrial
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool guideFirstTrialGet
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool guideFirstBuy
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool guideFirstUse
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool guideFirstUpgrade
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool needRealNameVerified
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool needRevenge
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static eTrack_ad_position_type AdsTag2AdType(eAdsTag tag)
	{
		return default(eTrack_ad_position_type);
	}

	public static string AdType2Description(eTrack_ad_position_type type)
	{
		return null;
	}

	public static void InitAdsControlInformation()
	{
	}

	private static void OnADWasClicked()
	{
	}

	public static void ResetInterstitialAdTime()
	{
	}

	public static void PlayInterstitialAd(Action callback = null)
	{
	}

	public static bool CanPlayRewardsVideoAds(eAdsTag adsTag)
	{
		return false;
	}

	public static void PlayRewardsVideoAds(eAdsTag adsTag, Action<bool> callback)
	{
	}

	public static void ShowBanner()
	{
	}

	public static void RateInGame(Action callback)
	{
	}

	public static void AddCoin(int count, string type)
	{
	}

	public static void ReduceCoin(int count, string type)
	{
	}

	public static void AddGem(int count, string type)
	{
	}

	public static void ReduceGem(int count, string type)
	{
	}

	public static void AddFlag(int count, string type)
	{
	}

	public static void ReduceFlag(int count, string type)
	{
	}

	public static string KM(this int target)
	{
		return null;
	}

	public static void RemoveAds(Action<bool> callback = null)
	{
	}

	public static void Restore(Action callback = null)
	{
	}

	public static void Track(string eventName, Dictionary<string, object> parameters, string eventToken = null)
	{
	}

	/// <summary>
	/// A call like Track(name, null, null) matches both this overload and the dictionary overload,
	/// so it fails to compile. Cast the null to pick one.
	/// </summary>
	public static void Track(string eventName, string key, object value)
	{
	}

	public static void Track(string eventName)
	{
	}

	public static void TrackAd(eTrackAdBehavior behavior, eAdsTag adsTag, string result = "")
	{
	}

	public static void TrackWithEventToken(string eventName, string iOS_eventToken, string android_gp_eventToken)
	{
	}

	public static void TrackGuide(eTrackGuideType step)
	{
	}

	public static void TrackClickButton(eTrackClickButtonType type)
	{
	}

	public static void TrackActivity(eTrackActivityType type, string reward_name, int reward_num, object ext)
	{
	}

	public static void TrackEndPlay_Incomplete(float duration, int kill_num, float percentage, int rank, int continueTimes)
	{
	}

	public static void TrackEndPlay(EndPlayType endPlayType, float duration, int kill_num, float percentage, int rank, string deathType, int continueTimes, string behavior, int leveldiamond, int multipleCoin, int levelEndCoin)
	{
	}

	public static void TrackGetEqu(ShopData.ItemType type, string key, QualityTemplate quality, string method)
	{
	}

	public static void TrackGetCoins(string coin_type, string method, int coin_num, int coin_left)
	{
	}

	public static void TrackCostCoins(string coin_type, string method, int coin_num, int coin_left)
	{
	}

	public static void TranslateEffectSimulationWorldToCustom(Transform node, Transform customSimulationSpace)
	{
	}

	public static void PlayFlyEffect(string path, Transform begin, Transform end)
	{
	}

	public static void FlyCoinFrom(Transform begin)
	{
	}

	public static void FlyGemFrom(Transform begin)
	{
	}

	public static void FlyFlagFrom(Transform begin)
	{
	}

	public static void PlayFlash(Transform parent)
	{
	}

	public static Transform PlayEffect(string name, Transform parent)
	{
		return null;
	}

	public static Transform PlayITOEffect(string name, Transform parent, float delayDestroy = 0f)
	{
		return null;
	}

	public static void SetTimeScale(float timeScale, float duration = 0.3f, float delay = 0f)
	{
	}

	public static int GetAttributeIndex(this WeaponTemplate target, WeaponAttributeTemplate attribute)
	{
		return 0;
	}

	public static int GetAttributeIndex(this MotorcycleTemplate target, MotorcycleAttributeTemplate attribute)
	{
		return 0;
	}

	public static string GetText(string key)
	{
		return null;
	}

	/// <summary>
	/// GetText(key) with no extra arguments binds to the single-parameter overload, because C#
	/// prefers a normal-form match over an expanded params form.
	/// </summary>
	public static string GetText(string key, params object[] objs)
	{
		return null;
	}

	public static string GetRank(int rank)
	{
		return null;
	}

	public static int GetDefeatPlayerRewards(int defeatPlayerCount)
	{
		return 0;
	}

	public static int GetRankRewards(int rank)
	{
		return 0;
	}

	public static int GetRewards(int defeatPlayerCount, int rank)
	{
		return 0;
	}

	public static GameObject ShowFingerHint(Transform parent)
	{
		return null;
	}

	public static void Init()
	{
	}
}
