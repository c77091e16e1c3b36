using System;
using System.Collections.Generic;

/// <summary>
/// The platform API: ads, in-app purchase, real-name verification, sign-in, analytics, rating,
/// sharing and notifications. Each platform gives its own implementation; the game reaches the
/// running one through YHApplication.Instance.
/// </summary>
public abstract class YHApplication
{
	public enum Channel
	{
		DEFAULT = 0
	}

	public enum TapticImpactType
	{
		Light = 0,
		Medium = 1,
		Heavy = 2
	}

	public enum AdsType
	{
		Banner = 0,
		Interstitial = 1,
		Incentivized = 2
	}

	public enum GAProgressionStatus
	{
		Undefined = 0,
		Start = 1,
		Complete = 2,
		Fail = 3
	}

	/// <summary>
	/// A product the store sells, named by its identifier.
	/// </summary>
	public class IapProduct
	{
		public string productIdentifier;

		public string price;

		public IapProduct(string productIdentifier, string price)
		{
			this.productIdentifier = productIdentifier;
			this.price = price;
		}
	}

	/// <summary>
	/// What the platform's verification flow answers. -3: the user closed the view; any other
	/// code: the flow finished.
	/// </summary>
	public class RealNameVerifiedResult
	{
		public int resultCode;
	}

	public class RealNameVerifiedModel
	{
		public int resultCode;
	}

	public delegate void RealNameVerifiedDelegate(YHApplication.RealNameVerifiedModel model);

	private static YHApplication sInstance;

	public static YHApplication Instance
	{
		get
		{
			if (YHApplication.sInstance == null)
			{
				// Off-device the stand-in serves; a device build creates its platform's implementation here.
				YHApplication.sInstance = new YHApplicationStandaloneImp();
			}
			return YHApplication.sInstance;
		}
	}

	public static void SetRealNameUsername(string username)
	{
		YHApplication.Instance.SetKeyValue2NativeCode("RealNameUsername", username);
	}

	/// <summary>
	/// Hands the app id, language and sign to the platform, runs its verification flow and answers
	/// the delegate with the flow's result code.
	/// </summary>
	public static void LaunchRealNameSystem(string appId, string language, string sign, YHApplication.RealNameVerifiedDelegate callback)
	{
		YHApplication.Instance.SetKeyValue2NativeCode("RealNameAppId", appId);
		YHApplication.Instance.SetKeyValue2NativeCode("RealNameLanguage", language);
		YHApplication.Instance.SetKeyValue2NativeCode("RealNameSign", sign);
		YHApplication.Instance.DealRealNameVerified(delegate(YHApplication.RealNameVerifiedResult result)
		{
			YHApplication.RealNameVerifiedModel model = new YHApplication.RealNameVerifiedModel();
			model.resultCode = result.resultCode;
			callback(model);
		});
	}

	public abstract void ManuallyInitializeAds(YHApplication.AdsType adsType);

	public abstract void DealRealNameVerified(Action<YHApplication.RealNameVerifiedResult> callback);

	public abstract void GetRealNameVerifiedInfo();

	public abstract void RegisterAntiAddictionService();

	public abstract void ShowBanner(bool isTop, string tag);

	public abstract void ShowBanner(bool isTop);

	public abstract void HideBanner();

	public abstract bool IsBannerVisible();

	public abstract int GetBannerHeight();

	public abstract void ShowInterstitialAd(Action completed);

	public abstract void ShowInterstitialAd();

	public abstract void ShowInterstitialAdForTag(string tag, Action completed);

	public abstract void ShowInterstitialAdForTag(string tag);

	public abstract bool IsInterstitialAdAvailable();

	public abstract bool IsInterstitialAdAvailableForTag(string tag);

	public abstract bool IsIncentivizedAdAvailable();

	public abstract bool IsIncentivizedAdAvailableForTag(string tag);

	public abstract void ShowIncentivizedAd(Action<bool> completed, float maxWaitingtimeForRewards);

	public abstract void ShowIncentivizedAd(Action<bool> completed);

	public abstract void ShowIncentivizedAdForTag(string tag, Action<bool> completed, float maxWaitingtimeForRewards);

	public abstract void ShowIncentivizedAdForTag(string tag, Action<bool> completed);

	public abstract YHApplication.Channel channel { get; }

	public abstract void QuitApp();

	public abstract void RateByUrl();

	public abstract void RateInGame();

	public abstract bool CanRateInGame();

	public abstract void TapticImpact(YHApplication.TapticImpactType tapticImpactType);

	public abstract string udid { get; }

	public abstract void Share(string text, string imagePath);

	/// <summary>
	/// Answers (paid, productIdentifier, receipt or error).
	/// </summary>
	public abstract void IapBuy(string productIdentifier, Action<bool, string, string> callback);

	/// <summary>
	/// Answers (restored product identifiers, their receipts).
	/// </summary>
	public abstract void IapRestore(Action<List<string>, List<string>> callback);

	public abstract bool IapCanBuy();

	public abstract void SyncNetIapProducts();

	public abstract bool FacebookHasAuthorized { get; }

	public abstract string FacebookUserId { get; }

	public abstract void FacebookLogout();

	public abstract void FacebookLogin(Action<bool, string> callback);

	public abstract void AnalyticsCustom(string eventName, Dictionary<string, object> parameters);

	public abstract void AnalyticsCustom(string eventName, string key, object value);

	public abstract void AnalyticsCustom(string eventName);

	public abstract void AnalyticsCustomSingleParam(string eventName, object parameter);

	public abstract void AnalyticsCustomWithEventToken(string eventName, string eventToken);

	public abstract void GA_ProgressEvent(YHApplication.GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03);

	public abstract void RegisterLocalNotification();

	public abstract void AddLocalNotification(string notifiText, float waitSecond);

	public abstract void ClearAllLocalNotifications();

	public abstract void SendEmail(string subject, string recipients, string emailBody);

	public abstract void SetKeyValue2NativeCode(string key, string value);

	public abstract void InitAvidlyAdConfigWithGameAccountId(string gameAccountId, bool completeTask, int isPaid, Action callback);

	public abstract Dictionary<string, string> GetAvidlyAdConfigWithPlacementID(string placementID);
}
