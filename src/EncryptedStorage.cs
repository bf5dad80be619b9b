using System;
using System.Globalization;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's small store of device-side values and its gate to the in-app purchases. Here it is
/// kept plainly in PlayerPrefs (no encryption). It holds only the date the storage began (the
/// start of the one-day package discount). Whether a product is owned is never stored here: it is
/// asked of the store every time (iapProduct.ProductPurchaseCheck).
/// </summary>
public class EncryptedStorage : AutoSingletonManager<EncryptedStorage>
{
    const string InitDateTimeKey = "EncryptedStorage.InitDateTime";

    /// <summary>How long after the storage began the package discount lasts.</summary>
    public static readonly TimeSpan IapDCDuration = TimeSpan.FromDays(1);

    IAPProduct _iapProduct;

    public IAPProduct iapProduct
    {
        get
        {
            if (_iapProduct == null)
            {
                _iapProduct = new IAPProduct();
                _iapProduct.Initialize();
            }
            return _iapProduct;
        }
    }

    public override void InitManager()
    {
        base.InitManager();
        GetStorageInitDateTime();
        var touch = iapProduct;
    }

    /// <summary>When this storage began; set to now on first use (and after ClearStorage).</summary>
    public DateTime GetStorageInitDateTime()
    {
        string saved = PlayerPrefs.GetString(InitDateTimeKey, string.Empty);
        DateTime init;
        if (!string.IsNullOrEmpty(saved) && DateTime.TryParse(saved, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out init))
            return init;
        init = DateTime.Now;
        PlayerPrefs.SetString(InitDateTimeKey, init.ToString("o", CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
        return init;
    }

    /// <summary>Time left of the package discount; zero or negative once it is over.</summary>
    public TimeSpan GetTimeSpanUntilIapDC()
    {
        return GetStorageInitDateTime().Add(IapDCDuration).Subtract(DateTime.Now);
    }

    /// <summary>Forgets what the storage holds; it begins again on next use.</summary>
    public void ClearStorage()
    {
        PlayerPrefs.DeleteKey(InitDateTimeKey);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The in-app purchase gate over the store (UnityEngine.Purchasing). A product counts as
    /// purchased only when the store holds a receipt for it. Results of a purchase or restore are
    /// announced with RefreshIAPShopUICommand; a bought ad removal also with
    /// MatchUIWithAdMobBannerCommand (banner off).
    /// </summary>
    public class IAPProduct : IStoreListener
    {
        IStoreController _controller;
        IExtensionProvider _extensions;

        public bool IsInitialized { get { return _controller != null; } }

        public void Initialize()
        {
            if (IsInitialized) return;
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (var id in consts.IAPIDS.ALL)
                builder.AddProduct(id, ProductType.NonConsumable);
            UnityPurchasing.Initialize(this, builder);
        }

        public Product GetProductInfo(string productId)
        {
            if (_controller == null || string.IsNullOrEmpty(productId)) return null;
            return _controller.products.WithID(productId);
        }

        public bool ProductPurchaseCheck(string productId)
        {
            Product product = GetProductInfo(productId);
            return product != null && product.hasReceipt;
        }

        public void TryPurchaseProduct(string productId)
        {
            Product product = GetProductInfo(productId);
            if (product == null || !product.availableToPurchase)
            {
                Debug.LogWarning("IAP: product not available: " + productId);
                Refresh();
                return;
            }
            _controller.InitiatePurchase(product);
        }

        public void RestoreIAP()
        {
            if (_extensions == null) return;
            var apple = _extensions.GetExtension<IAppleExtensions>();
            if (apple == null) return;
            apple.RestoreTransactions(result =>
            {
                Debug.Log("IAP: restore " + (result ? "done" : "failed"));
                Refresh();
            });
        }

        static void Refresh()
        {
            uFrameKernel.EventAggregator.Publish(new RefreshIAPShopUICommand());
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            _controller = controller;
            _extensions = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.LogWarning("IAP: store initialization failed: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            string id = e.purchasedProduct.definition.id;
            Debug.Log("IAP: purchased " + id);
            if (id == consts.IAPIDS.REMOVE_AD_BANNER && ProductPurchaseCheck(id))
                uFrameKernel.EventAggregator.Publish(new MatchUIWithAdMobBannerCommand { bannerEnabled = false });
            Refresh();
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("IAP: purchase failed: " + (product == null ? "?" : product.definition.id) + " " + reason);
            Refresh();
        }
    }
}
