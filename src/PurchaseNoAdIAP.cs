/*
 * Drives a purchase button for the ad-banner removal product. Clicking starts the purchase through
 * EncryptedStorage's iapProduct, and the button's object is destroyed once that product reports as
 * purchased. The check runs in Start and again on every RefreshIAPShopUICommand from the uFrame
 * kernel, and that subscription is disposed in OnDestroy.
 */
using System;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseNoAdIAP : MonoBehaviour
{
    #region fields & properties
    Button button;
    IDisposable subscribedEvent;
    #endregion

    #region Main Methods
    void Awake()
    {
        Destroy(this.gameObject);
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TryPurchaseNoAdIAP);
    }

    void Start()
    {
        CheckIAPPurchased();

        // The check runs again on each refresh command, so a purchase that finishes after Start
        // still removes the button.
        subscribedEvent = uFrameKernel.Instance.OnEvent<RefreshIAPShopUICommand>().Subscribe((RefreshIAPShopUICommand _) =>
        {
            CheckIAPPurchased();
        });
    }

    void CheckIAPPurchased()
    {
        if (EncryptedStorage.Instance.iapProduct.ProductPurchaseCheck("dorvivex.heartless.removeadbanner"))
        {
            Destroy(this.gameObject);
        }
    }

    void TryPurchaseNoAdIAP()
    {
        EncryptedStorage.Instance.iapProduct.TryPurchaseProduct("dorvivex.heartless.removeadbanner");
    }

    void OnDestroy()
    {
        // This is null when Start never ran, since the subscription is only made there.
        if (subscribedEvent != null)
        {
            subscribedEvent.Dispose();
        }
    }
    #endregion
}
