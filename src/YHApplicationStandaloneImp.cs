using System;
using System.Collections.Generic;
using UnityEngine;

// Only the tests may make a purchase pass (PassNextPurchase); the example's public calls can't.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

/// <summary>
/// STAND-IN: the plain desktop stand-in for the device's ad, purchase, real-name, analytics and
/// notification services, so the game runs off-device. Ads are available and report a finished ad;
/// purchases and restores answer unpaid (only a test's own call to PassNextPurchase makes one
/// pass); real-name verification answers that the flow finished; analytics and notifications write
/// a line to the log; udid is a stable id kept in the save. Other members the game doesn't call stay empty.
/// </summary>
public class YHApplicationStandaloneImp : YHApplication
{
    /// <summary>
    /// Set only by a test's own call to PassNextPurchase; consumed by the next buy or restore.
    /// </summary>
    private static string sPassProductIdentifier;

    public YHApplicationStandaloneImp()
    {
        Debug.Log("[YHApplicationStandaloneImp] platform stand-in up: ads finish, purchases answer unpaid");
    }

    /// <summary>
    /// For tests only: the next buy (or restore) of this product answers paid, once.
    /// </summary>
    internal static void PassNextPurchase(string productIdentifier)
    {
        YHApplicationStandaloneImp.sPassProductIdentifier = productIdentifier;
    }

    private static void Log(string line)
    {
        Debug.Log("[YHApplicationStandaloneImp] " + line);
    }

    public override void ManuallyInitializeAds(YHApplication.AdsType adsType)
    {
    }

    /// <summary>
    /// Answers at once that the verification flow finished (result code 0).
    /// </summary>
    public override void DealRealNameVerified(Action<YHApplication.RealNameVerifiedResult> callback)
    {
        YHApplication.RealNameVerifiedResult result = new YHApplication.RealNameVerifiedResult();
        result.resultCode = 0;
        Log("real-name verification: flow finished (resultCode " + result.resultCode + ")");
        callback(result);
    }

    public override void GetRealNameVerifiedInfo()
    {
    }

    public override void RegisterAntiAddictionService()
    {
        Log("anti-addiction service registered");
    }

    public override void ShowBanner(bool isTop, string tag)
    {
        Log("banner shown (" + (isTop ? "top" : "bottom") + ", " + tag + ")");
    }

    public override void ShowBanner(bool isTop)
    {
    }

    public override void HideBanner()
    {
        Log("banner hidden");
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
    /// The completed action is never invoked by the untagged overloads; the game uses the tagged one.
    /// </summary>
    public override void ShowInterstitialAd(Action completed)
    {
    }

    public override void ShowInterstitialAd()
    {
    }

    public override void ShowInterstitialAdForTag(string tag, Action completed)
    {
        Log("interstitial ad finished (" + tag + ")");
        if (completed != null)
        {
            completed();
        }
    }

    public override void ShowInterstitialAdForTag(string tag)
    {
    }

    public override bool IsInterstitialAdAvailable()
    {
        return true;
    }

    public override bool IsInterstitialAdAvailableForTag(string tag)
    {
        return true;
    }

    public override bool IsIncentivizedAdAvailable()
    {
        return true;
    }

    public override bool IsIncentivizedAdAvailableForTag(string tag)
    {
        return true;
    }

    /// <summary>
    /// The completed action of these three overloads is never invoked; the game uses the last one.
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
        Log("incentivized ad finished (" + tag + ")");
        if (completed != null)
        {
            completed(true);
        }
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
        Log("rate by url");
    }

    public override void RateInGame()
    {
        Log("rate in game");
    }

    public override bool CanRateInGame()
    {
        return false;
    }

    public override void TapticImpact(YHApplication.TapticImpactType tapticImpactType)
    {
    }

    /// <summary>
    /// A stable id, made once and kept in the save.
    /// </summary>
    public override string udid
    {
        get
        {
            string id = YHPlayerPrefs.GetString("udid");
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString("N");
                YHPlayerPrefs.SetString("udid", id);
            }
            return id;
        }
    }

    public override void Share(string text, string imagePath)
    {
    }

    /// <summary>
    /// Answers unpaid, unless a test's own PassNextPurchase named this product.
    /// </summary>
    public override void IapBuy(string productIdentifier, Action<bool, string, string> callback)
    {
        bool paid = productIdentifier != null && productIdentifier == YHApplicationStandaloneImp.sPassProductIdentifier;
        if (paid)
        {
            YHApplicationStandaloneImp.sPassProductIdentifier = null;
        }
        Log("purchase " + productIdentifier + ": " + (paid ? "paid (test)" : "unpaid"));
        if (callback != null)
        {
            callback(paid, productIdentifier, paid ? "standalone-test-receipt" : "unpaid");
        }
    }

    /// <summary>
    /// Restores nothing, unless a test's own PassNextPurchase named a product.
    /// </summary>
    public override void IapRestore(Action<List<string>, List<string>> callback)
    {
        List<string> products = new List<string>();
        List<string> receipts = new List<string>();
        if (YHApplicationStandaloneImp.sPassProductIdentifier != null)
        {
            products.Add(YHApplicationStandaloneImp.sPassProductIdentifier);
            receipts.Add("standalone-test-receipt");
            YHApplicationStandaloneImp.sPassProductIdentifier = null;
        }
        Log("restore: " + products.Count + " product(s)");
        if (callback != null)
        {
            callback(products, receipts);
        }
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
        List<string> pairs = new List<string>();
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
        }
        Log("analytics " + eventName + " {" + string.Join(", ", pairs) + "}");
    }

    public override void AnalyticsCustom(string eventName, string key, object value)
    {
        Log("analytics " + eventName + " {" + key + "=" + value + "}");
    }

    public override void AnalyticsCustom(string eventName)
    {
        Log("analytics " + eventName);
    }

    public override void AnalyticsCustomSingleParam(string eventName, object parameter)
    {
        Log("analytics " + eventName + " (" + parameter + ")");
    }

    public override void AnalyticsCustomWithEventToken(string eventName, string eventToken)
    {
        Log("analytics " + eventName + " token " + eventToken);
    }

    public override void GA_ProgressEvent(YHApplication.GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
    {
        Log("progress " + progressionStatus + " " + progression01 + "/" + progression02 + "/" + progression03);
    }

    public override void RegisterLocalNotification()
    {
        Log("local notifications registered");
    }

    public override void AddLocalNotification(string notifiText, float waitSecond)
    {
        Log("local notification in " + waitSecond + "s: " + notifiText);
    }

    public override void ClearAllLocalNotifications()
    {
        Log("local notifications cleared");
    }

    public override void SendEmail(string subject, string recipients, string emailBody)
    {
    }

    public override void SetKeyValue2NativeCode(string key, string value)
    {
        Log("native " + key + " = " + value);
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
