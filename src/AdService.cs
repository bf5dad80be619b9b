using System;
using GoogleMobileAds.Api;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

/// <summary>
/// The AdMob side of the ads (the rewarded Unity Ads video is AdController's): the bottom banner
/// and the interstitial. Nothing is requested once the ad removal is purchased, which only the
/// store can say (EncryptedStorage.iapProduct). The banner state is announced with
/// MatchUIWithAdMobBannerCommand so the UI makes room for it.
/// </summary>
public class AdService : AdServiceBase
{
    const string BannerUnitId = "ADMOB_BANNER_UNIT_ID";
    const string InterstitialUnitId = "ADMOB_INTERSTITIAL_UNIT_ID";

    BannerView _banner;
    bool _bannerFailed;
    InterstitialAd _interstitial;

    public override void Setup()
    {
        base.Setup();
        // A completed ad removal takes the banner down.
        this.OnEvent<RefreshIAPShopUICommand>().Subscribe(_ =>
        {
            if (_banner != null && IsNoAdPurchased()) DestroyBanner();
        }).DisposeWith(this);
    }

    static bool IsNoAdPurchased()
    {
        return EncryptedStorage.Instance.iapProduct.ProductPurchaseCheck(consts.IAPIDS.REMOVE_AD_BANNER);
    }

    public override void AdInitCommandHandler(AdInitCommand data)
    {
        base.AdInitCommandHandler(data);
        if (IsNoAdPurchased() || _banner != null) return;

        _banner = new BannerView(BannerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        _banner.OnAdLoaded += (s, e) => Publish(new MatchUIWithAdMobBannerCommand { bannerEnabled = true });
        _banner.OnAdFailedToLoad += (s, e) =>
        {
            Debug.Log("AdMob banner not loaded: " + e.Message);
            _bannerFailed = true;
            Publish(new MatchUIWithAdMobBannerCommand { bannerEnabled = false });
        };
        _banner.LoadAd(new AdRequest.Builder().Build());
    }

    void DestroyBanner()
    {
        _banner.Destroy();
        _banner = null;
        Publish(new MatchUIWithAdMobBannerCommand { bannerEnabled = false });
    }

    /// <summary>Loads an interstitial ahead of its show, unless one is loaded already.</summary>
    public override void LoadAdCommandHandler(LoadAdCommand data)
    {
        base.LoadAdCommandHandler(data);
        if (IsNoAdPurchased()) return;
        if (_interstitial != null && _interstitial.IsLoaded()) return;

        if (_interstitial != null) _interstitial.Destroy();
        _interstitial = new InterstitialAd(InterstitialUnitId);
        _interstitial.OnAdFailedToLoad += (s, e) => Debug.Log("AdMob interstitial not loaded: " + e.Message);
        _interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Shows the loaded interstitial; success comes when it is closed. With no ad loaded the
    /// failure callback runs; with the ad removal purchased there is no ad and success runs.
    /// </summary>
    public override void ShowAdCommandHandler(ShowAdCommand data)
    {
        base.ShowAdCommandHandler(data);
        if (IsNoAdPurchased())
        {
            Invoke(data.successCallback);
            return;
        }
        if (_interstitial == null || !_interstitial.IsLoaded())
        {
            Invoke(data.failureCallback);
            return;
        }

        var shown = _interstitial;
        _interstitial = null;
        shown.OnAdClosed += (s, e) =>
        {
            shown.Destroy();
            Invoke(data.successCallback);
        };
        shown.Show();
    }

    public override void CheckNoAdPurchaseCommandHandler(CheckNoAdPurchaseCommand data)
    {
        base.CheckNoAdPurchaseCommandHandler(data);
        Invoke(IsNoAdPurchased() ? data.adDisabledCallback : data.adEnabledCallback);
        // The banner modifiers ask when they start: one that starts after the banner failed to
        // load gets that state too.
        if (_bannerFailed) Publish(new MatchUIWithAdMobBannerCommand { bannerEnabled = false });
    }

    static void Invoke(Action action)
    {
        if (action != null) action();
    }
}
