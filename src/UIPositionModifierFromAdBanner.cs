/*
 * Moves a UI element's anchored position up by an estimated ad banner height while a banner is
 * shown, and back to its recorded position otherwise. Awake records the start position and
 * launches a coroutine that waits for the uFrame kernel to load. The coroutine then subscribes to
 * MatchUIWithAdMobBannerCommand and publishes CheckNoAdPurchaseCommand, whose callbacks set the
 * initial placement. OnDestroy disposes the subscription.
 */
using System;
using System.Collections;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class UIPositionModifierFromAdBanner : MonoBehaviour
{

    #region fields & properties
    RectTransform thisRectTransform;
    /// <summary>
    /// Every shift is applied to this captured value, so repeated banner commands never add up.
    /// </summary>
    Vector2 oldPosition;

    IDisposable subscribedEvent;
    #endregion

    #region Main Methods

    void Awake()
    {
        this.thisRectTransform = this.rectTransform();

        // Without a RectTransform, nothing is recorded and no subscription is made.
        if (this.thisRectTransform == null)
        {
            return;
        }

        oldPosition = thisRectTransform.anchoredPosition;
        StartCoroutine(SubscribeEvent());
    }

    IEnumerator SubscribeEvent()
    {
        while (!uFrameKernel.IsKernelLoaded)
        {
            yield return null;
        }

        subscribedEvent = uFrameKernel.Instance.OnEvent<MatchUIWithAdMobBannerCommand>().Subscribe(SetPositionWithBanner);
        uFrameKernel.Instance.Publish(new CheckNoAdPurchaseCommand
        {
            adEnabledCallback = SetToBannerActivatedPosition,
            adDisabledCallback = SetToOriginalPosition
        });
    }

    private void SetPositionWithBanner(MatchUIWithAdMobBannerCommand cmd)
    {
        if (cmd.bannerEnabled)
        {
            SetToBannerActivatedPosition();
        }
        else
        {
            SetToOriginalPosition();
        }
    }

    private void SetToOriginalPosition()
    {
        this.thisRectTransform.anchoredPosition = oldPosition;
    }

    private void SetToBannerActivatedPosition()
    {
        this.thisRectTransform.anchoredPosition = oldPosition + AdMobBannerPositionMod();
    }

    Vector2 AdMobBannerPositionMod()
    {
        // Screen height in inches, as pixels over dots per inch. If dpi is reported as 0, this is
        // infinite, the 90 case is chosen, and the scale below becomes 0, giving an offset of 10.
        var diagonalUnits = Screen.height / Screen.dpi;
        float bannerHeight;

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

        // Scales the banner height by dpi over 160. For example, 50 at 320 dpi gives 100, and the
        // returned offset is 100 * 1.5 + 10 = 160.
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
