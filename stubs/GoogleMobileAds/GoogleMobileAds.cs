// Stand-in for GoogleMobileAds.Api (AdMob): a small replacement written for this project, not the
// library's code. Nothing is ever loaded or shown: a load request answers "failed to load" at once,
// and IsLoaded stays false. Every call is recorded in MobileAdsStandIn.Calls.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Initialize, the ad constructors and each LoadAd, Show, Hide and Destroy call append one text
    /// line to the shared Calls list, which keeps growing across instances until Reset clears it.
    /// </summary>
    public static class MobileAdsStandIn
    {
        public static readonly List<string> Calls = new List<string>();
        public static void Reset() { Calls.Clear(); }
    }

    public static class MobileAds
    {
        public static void Initialize(string appId) { MobileAdsStandIn.Calls.Add("MobileAds.Initialize " + appId); }
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdSize
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        public AdSize(int width, int height) { Width = width; Height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
        public override string ToString() { return Width + "x" + Height; }
    }

    public class AdRequest
    {
        AdRequest() { }
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }

    public class BannerView
    {
        readonly string _id;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            _id = adUnitId;
            MobileAdsStandIn.Calls.Add("BannerView " + adUnitId + " " + adSize + " " + position);
        }
        public void LoadAd(AdRequest request)
        {
            MobileAdsStandIn.Calls.Add("BannerView.LoadAd " + _id);
            // The failure event fires inside LoadAd, before it returns, while the real AdMob SDK
            // reports a load result later and asynchronously; OnAdLoaded is never raised here.
            if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "not loaded (stand-in)" });
        }
        public void Show() { MobileAdsStandIn.Calls.Add("BannerView.Show " + _id); }
        public void Hide() { MobileAdsStandIn.Calls.Add("BannerView.Hide " + _id); }
        public void Destroy() { MobileAdsStandIn.Calls.Add("BannerView.Destroy " + _id); }
    }

    public class InterstitialAd
    {
        readonly string _id;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public InterstitialAd(string adUnitId)
        {
            _id = adUnitId;
            MobileAdsStandIn.Calls.Add("InterstitialAd " + adUnitId);
        }
        public void LoadAd(AdRequest request)
        {
            MobileAdsStandIn.Calls.Add("InterstitialAd.LoadAd " + _id);
            if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "not loaded (stand-in)" });
        }
        public bool IsLoaded() { return false; }
        /// <summary>Never loaded, so nothing is shown and OnAdClosed never comes.</summary>
        public void Show() { MobileAdsStandIn.Calls.Add("InterstitialAd.Show " + _id + " (not loaded)"); }
        public void Destroy() { MobileAdsStandIn.Calls.Add("InterstitialAd.Destroy " + _id); }
    }
}
