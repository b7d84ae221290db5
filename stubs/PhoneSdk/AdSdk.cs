// Stand-ins for the ad SDKs CSJSDK and OneWaySDK (not their code): no ad service here, so no ad ever loads,
// none is ever ready, and showing one does nothing; none of their events fires.
using System;

public class CSJSDK
{
    public static void Init() { }
    public static void LoadReward(string appId, string codeId, string userId, int orientation, string extra) { }
    public static void ShowReward() { }
    public static void Dispose() { }
    public void LoadRewardAd(string appId, string codeId, string userId, int orientation, string extra) { }
    public void ShowRewardAd() { }
    public void DisposeAds() { }
}

public static class OneWaySDK
{
    public static event Action onRewardedAdReadyEvent;
    public static event Action<string> onRewardedAdShowEvent;
    public static event Action<string> onRewardedAdClickEvent;
    public static event Action<string, string> onRewardedAdCloseEvent;
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<string> onInterstitialAdShowEvent;
    public static event Action<string> onInterstitialAdClickEvent;
    public static event Action<string, string> onInterstitialAdCloseEvent;
    public static event Action onInterstitialImageAdReadyEvent;
    public static event Action<string> onInterstitialImageAdShowEvent;
    public static event Action<string> onInterstitialImageAdClickEvent;
    public static event Action<string, string> onInterstitialImageAdCloseEvent;
    public static event Action<string, string> onOneWaySDKDidErrorEvent;

    public static void configure(string publishId, string appId) { }
    public static void initRewardedAd() { }
    public static void initInterstitialAd() { }
    public static void initInterstitialImageAd() { }
    public static bool isRewardedAdReady() { return false; }
    public static bool isInterstitialAdReady() { return false; }
    public static bool isInterstitialImageAdReady() { return false; }
    public static void showRewardedAd(string tag) { }
    public static void showInterstitialAd(string tag) { }
    public static void showInterstitialImageAd(string tag) { }
}
