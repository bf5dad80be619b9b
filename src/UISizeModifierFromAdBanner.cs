/*
 * Moves the top-right corner offset of a UI element's RectTransform by an estimated ad banner
 * height while a banner is shown, and restores it otherwise. After the kernel loads, a coroutine
 * subscribes to MatchUIWithAdMobBannerCommand and publishes CheckNoAdPurchaseCommand, whose
 * callbacks set the starting size. OnDestroy disposes the subscription.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using uFrame.Kernel;

public class UISizeModifierFromAdBanner : MonoBehaviour
{
    #region fields & properties
    RectTransform thisRectTransform;
    /// <summary>
    /// Every resize starts from this value captured in Awake, so repeated commands never add up.
    /// </summary>
    Vector2 oldOffsetMax;

    IDisposable subscribedEvent;
    #endregion


    #region Main Methods

    void Awake()
    {
        this.thisRectTransform = this.rectTransform();

        if (this.thisRectTransform == null)
        {
            return;
        }

        oldOffsetMax = thisRectTransform.offsetMax;
        StartCoroutine(SubscribeEvent());
    }

    IEnumerator SubscribeEvent()
    {
        while (!uFrameKernel.IsKernelLoaded)
        {
            yield return null;
        }

        subscribedEvent = uFrameKernel.Instance.OnEvent<MatchUIWithAdMobBannerCommand>().Subscribe(SetSizeWithBanner);
        uFrameKernel.Instance.Publish(new CheckNoAdPurchaseCommand
        {
            adEnabledCallback = SetToBannerActivatedSize,
            adDisabledCallback = SetToOriginalSize
        });
    }

    private void SetSizeWithBanner(MatchUIWithAdMobBannerCommand cmd)
    {
        if(cmd.bannerEnabled)
        {
            SetToBannerActivatedSize();
        }
        else
        {
            SetToOriginalSize();
        }
    }

    private void SetToOriginalSize()
    {
        this.thisRectTransform.offsetMax = oldOffsetMax;
    }

    private void SetToBannerActivatedSize()
    {
        this.thisRectTransform.offsetMax = oldOffsetMax + AdMobBannerSizeMod();
    }

    Vector2 AdMobBannerSizeMod()
    {
        var diagonalUnits = Screen.height / Screen.dpi;
        float bannerHeight;

        // Taller than 4.5 inches uses 90, taller than 2.5 uses 50, and anything else uses 32. For
        // example, 1920 px at 400 dpi is 4.8 inches, which gives 90.
        if (diagonalUnits > 4.5f)
        {
            bannerHeight = 90;
        }
        else if (diagonalUnits > 2.5f)
        {
            bannerHeight = 50;
        }
        else
        {
            bannerHeight = 32;
        }

        // At 480 dpi, 90 scales to 270, and the returned y offset is 270 * 1.5 + 10 = 415.
        var modY = Mathf.Floor(bannerHeight * (Screen.dpi / 160f));
        return new Vector2(0, modY * 1.5f + 10);
    }

    void OnDestroy()
    {
        if (subscribedEvent != null)
        {
            subscribedEvent.Dispose();
        }
    }
    #endregion
}
