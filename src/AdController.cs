/*
 * Wraps Unity Ads rewarded video. The constructor initializes the SDK, and RequestAd stores one
 * success callback and then shows a zone. The show result either runs that callback (Finished) or
 * drops it (Skipped or Failed).
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using System;
public class AdController
{
	bool adColonyOrUnityAds = true;
	/// <summary>
	/// Holds at most one pending callback. A new RequestAd overwrites any earlier one, and both
	/// AdSucceed and AdFailed clear it, so a stored callback runs at most once.
	/// </summary>
	Action successCallback;

    string[] adColonyZoneIds;

    BannerView adMobBannerAd;
    InterstitialAd adMobInterstitialAd;

	public AdController()
	{
		InitUnityAds();
	}

	public void RequestAd(Action callbackOnSuccess)
	{
		successCallback = callbackOnSuccess;
		RequestAdFromUnityAds();
	}

	/// <summary>
	/// Runs the stored callback and then clears it, so a second result for the same request does
	/// nothing.
	/// </summary>
	private void AdSucceed()
	{
		if (successCallback != null)
			successCallback();

		successCallback = null;
	}

	private void AdFailed()
	{
		successCallback = null;
	}

    private void InitUnityAds()
    {
        string iosGameId = "UNITY_ADS_IOS_GAME_ID";
        string androidGameId = "UNITY_ADS_ANDROID_GAME_ID";
        string id = null;
        id = iosGameId;

        Advertisement.Initialize(id, true);
    }

    public void RequestAdFromUnityAds(string zone = "")
    {
        // An empty zone, which is the default, falls back to the "rewardedVideo" placement.
        if (string.Equals(zone, string.Empty))
            zone = "rewardedVideo";

        ShowOptions options = new ShowOptions();
        options.resultCallback = UnityAdsCallbackhandler;

        // If the zone is not ready, nothing is shown and no result arrives. The stored callback
        // then stays set until the next RequestAd replaces it.
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    void UnityAdsCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                AdSucceed();
                break;
            case ShowResult.Skipped:
                AdFailed();
                break;
            case ShowResult.Failed:
                AdFailed();
                break;
        }
    }
}
