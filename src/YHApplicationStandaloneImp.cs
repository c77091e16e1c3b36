using System;
using System.Collections.Generic;

/// <summary>
/// Desktop implementation where every service call does nothing and every query reports
/// unavailable, zero or null, so the game runs without the mobile services.
/// </summary>
public class YHApplicationStandaloneImp : YHApplication
{
    public YHApplicationStandaloneImp()
    {
    }

    public override void ManuallyInitializeAds(YHApplication.AdsType adsType)
    {
    }

    /// <summary>
    /// The callback is never invoked, so no verification result ever arrives here.
    /// </summary>
    public override void DealRealNameVerified(Action<YHApplication.RealNameVerifiedResult> callback)
    {
    }

    public override void GetRealNameVerifiedInfo()
    {
    }

    public override void RegisterAntiAddictionService()
    {
    }

    public override void ShowBanner(bool isTop, string tag)
    {
    }

    public override void ShowBanner(bool isTop)
    {
    }

    public override void HideBanner()
    {
    }

    public override bool IsBannerVisible()
    {
        return false;
    }

    public override int GetBannerHeight()
    {
        return 0;
    }

    /// <summary>
    /// The completed action is never invoked by any interstitial overload in this class.
    /// </summary>
    public override void ShowInterstitialAd(Action completed)
    {
    }

    public override void ShowInterstitialAd()
    {
    }

    public override void ShowInterstitialAdForTag(string tag, Action completed)
    {
    }

    public override void ShowInterstitialAdForTag(string tag)
    {
    }

    public override bool IsInterstitialAdAvailable()
    {
        return false;
    }

    public override bool IsInterstitialAdAvailableForTag(string tag)
    {
        return false;
    }

    public override bool IsIncentivizedAdAvailable()
    {
        return false;
    }

    public override bool IsIncentivizedAdAvailableForTag(string tag)
    {
        return false;
    }

    /// <summary>
    /// The completed action is never invoked, so neither a reward nor a refusal is reported, and
    /// the wait time is ignored.
    /// </summary>
    public override void ShowIncentivizedAd(Action<bool> completed, float maxWaitingtimeForRewards)
    {
    }

    public override void ShowIncentivizedAd(Action<bool> completed)
    {
    }

    public override void ShowIncentivizedAdForTag(string tag, Action<bool> completed, float maxWaitingtimeForRewards)
    {
    }

    public override void ShowIncentivizedAdForTag(string tag, Action<bool> completed)
    {
    }

    /// <summary>
    /// Resolves to the enum's zero value.
    /// </summary>
    public override YHApplication.Channel channel => default(YHApplication.Channel);

    public override void QuitApp()
    {
    }

    public override void RateByUrl()
    {
    }

    public override void RateInGame()
    {
    }

    public override bool CanRateInGame()
    {
        return false;
    }

    public override void TapticImpact(YHApplication.TapticImpactType tapticImpactType)
    {
    }

    /// <summary>
    /// Returns null rather than an empty string.
    /// </summary>
    public override string udid => null;

    public override void Share(string text, string imagePath)
    {
    }

    /// <summary>
    /// The callback is never invoked, so no purchase outcome is ever reported.
    /// </summary>
    public override void IapBuy(string productIdentifier, Action<bool, string, string> callback)
    {
    }

    /// <summary>
    /// The callback is never invoked, and no restored product lists are supplied.
    /// </summary>
    public override void IapRestore(Action<List<string>, List<string>> callback)
    {
    }

    public override bool IapCanBuy()
    {
        return false;
    }

    public override void SyncNetIapProducts()
    {
    }

    public override bool FacebookHasAuthorized => false;

    public override string FacebookUserId => null;

    public override void FacebookLogout()
    {
    }

    /// <summary>
    /// The login callback is never invoked.
    /// </summary>
    public override void FacebookLogin(Action<bool, string> callback)
    {
    }

    public override void AnalyticsCustom(string eventName, Dictionary<string, object> parameters)
    {
    }

    public override void AnalyticsCustom(string eventName, string key, object value)
    {
    }

    public override void AnalyticsCustom(string eventName)
    {
    }

    public override void AnalyticsCustomSingleParam(string eventName, object parameter)
    {
    }

    public override void AnalyticsCustomWithEventToken(string eventName, string eventToken)
    {
    }

    public override void GA_ProgressEvent(YHApplication.GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
    {
    }

    public override void RegisterLocalNotification()
    {
    }

    public override void AddLocalNotification(string notifiText, float waitSecond)
    {
    }

    public override void ClearAllLocalNotifications()
    {
    }

    public override void SendEmail(string subject, string recipients, string emailBody)
    {
    }

    public override void SetKeyValue2NativeCode(string key, string value)
    {
    }

    /// <summary>
    /// The callback is never invoked.
    /// </summary>
    public override void InitAvidlyAdConfigWithGameAccountId(string gameAccountId, bool completeTask, int isPaid, Action callback)
    {
    }

    /// <summary>
    /// Returns null rather than an empty dictionary.
    /// </summary>
    public override Dictionary<string, string> GetAvidlyAdConfigWithPlacementID(string placementID)
    {
        return null;
    }
}
