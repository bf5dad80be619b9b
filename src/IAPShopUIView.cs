/*
 * Runs an in-app purchase shop screen. Awake looks up child objects by path and wraps each product
 * slot in an IAPItemUI: two list items and one time-limited package. Each IAPItemUI reads product
 * metadata and purchase state from the EncryptedStorage singleton's iapProduct, fills the title,
 * description and price texts, and sends its button clicks either to a purchase or to the root
 * view's shared description popup. When the view becomes active it refreshes every slot and starts
 * a coroutine that updates the timer text each second until the package countdown reaches zero,
 * then hides the sale description and refreshes again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using uFrame.MVVM;

public class IAPShopUIView : IAPShopUIViewBase
{
    private IAPItemUI[] _itemUIList;
    private IAPItemUI _itemUIAllInOnePackage;

    private TextMeshProUGUI _dcDescription;

    private GameObject _iapDescriptionPopup;
    private TextMeshProUGUI _iapDescription;
    private Image _iapDescirptionImage;

    private DateTime _purchaseLimitDatetime;
	
    private Coroutine _timeUpdateCoroutine;

    private TextMeshProUGUI _textPopupCloseButton;

    /// <summary>
    /// Wraps one product slot's UI subtree. The constructor needs Title, Description,
    /// Button/PriceText, Button/Purchased, Button and ImageBack/Image under uiRoot, plus Timer/Text
    /// when timeLimit is true; a missing path leaves FindChild returning null and the chained call
    /// throws.
    /// </summary>
    public class IAPItemUI
    {
        private IAPShopUIView _rootView;
        private Transform _uiRoot;

        private string iapId;
        private TextMeshProUGUI itemTitle;
        private TextMeshProUGUI itemDescription;
        private TextMeshProUGUI itemPrice;
        private TextMeshProUGUI itemPurchased;

        private bool _timeLimitProduct;
        /// <summary>
        /// Assigned only for time-limited slots and otherwise null, which is why UpdateTimeUI
        /// checks the flag and DisableDCDateTimeUI checks for null.
        /// </summary>
        private TextMeshProUGUI dcDateTime;

        private Button purchaseButton;
        private Button descriptionPopupButton;

        private Product iapProductInfo;
        /// <summary>
        /// Combined with availableToPurchase in PurchaseAvailable; RefreshUI can only turn it off
        /// (purchased or timed out), and only SetInteractable turns it back on.
        /// </summary>
        private bool _interactable;

        public IAPItemUI(IAPShopUIView rootView, string iapId, Transform uiRoot, bool timeLimit = false)
        {
            this.iapId = iapId;
            this._timeLimitProduct = timeLimit;
            this._rootView = rootView;
            this._uiRoot = uiRoot;
            this.itemTitle = uiRoot.FindChild("Title").GetComponent<TextMeshProUGUI>();
            this.itemDescription = uiRoot.FindChild("Description").GetComponent<TextMeshProUGUI>();
            this.itemPrice = uiRoot.FindChild("Button/PriceText").GetComponent<TextMeshProUGUI>();
            this.itemPurchased = uiRoot.FindChild("Button/Purchased").GetComponent<TextMeshProUGUI>();
            if (_timeLimitProduct)
                this.dcDateTime = uiRoot.FindChild("Timer/Text").GetComponent<TextMeshProUGUI>();
            this.purchaseButton = uiRoot.FindChild("Button").GetComponent<Button>();
            this.purchaseButton.onClick.AddListener(this.TryPurchase);

            // The sprite is captured once here, but the popup text is read from itemDescription at
            // click time, so it shows whatever RefreshUI last wrote.
            Sprite iapSprite = uiRoot.FindChild("ImageBack/Image").GetComponent<Image>().sprite;
            // The slot root's own Button is optional; without one, tapping the slot opens no
            // popup.
            descriptionPopupButton = uiRoot.GetComponent<Button>();
            if(descriptionPopupButton != null)
            {
                descriptionPopupButton.onClick.AddListener(
                    () =>
                    {
                        _rootView.ShowDescriptionPopup(iapSprite, itemDescription.text);
                    }
                );
            }

            _interactable = true;
        }
        /// <summary>
        /// The early returns leave the slot showing its previous texts and button state. The
        /// purchased check runs before the interactable flag is applied to the button, so a
        /// purchased product ends up with a disabled button and the Purchased label in place of the
        /// price.
        /// </summary>
        public void RefreshUI()
        {
            if (string.IsNullOrEmpty(iapId)) return;

            iapProductInfo = AutoSingletonManager<EncryptedStorage>.Instance.iapProduct.GetProductInfo(iapId);
            if (iapProductInfo == null) return;

            if (AutoSingletonManager<EncryptedStorage>.Instance.iapProduct.ProductPurchaseCheck(iapId))
            {
                _interactable = false;
                itemPrice.gameObject.SetActive(false);
                itemPurchased.gameObject.SetActive(true);

                DisableDCDateTimeUI();
            }
            purchaseButton.interactable = PurchaseAvailable();
            string itemTitleText = iapProductInfo.metadata.localizedTitle;
            // Drops everything from the first '(' on, so "Gold Pack (Game)" becomes "Gold Pack "
            // with its trailing space kept.
            if(itemTitleText.Contains("("))
            {
                itemTitleText = itemTitleText.Substring(0, itemTitleText.IndexOf('('));
            }
            string currencySymbol = CurrencyHelper.GetCurrencySymbol(iapProductInfo.metadata.isoCurrencyCode);
            itemTitle.text = itemTitleText;
            itemDescription.text = iapProductInfo.metadata.localizedDescription;
            // The currency symbol is placed directly before the store's localized price, with no
            // separator.
            itemPrice.text = string.Format("{0}{1}",currencySymbol, iapProductInfo.metadata.localizedPrice);

            // When the countdown has ended, the package is covered by its PackagePanelCover child
            // and its timer is hidden.
            if (_timeLimitProduct && CheckDCTimeout())
            {
                DisableDCDateTimeUI();

                _interactable = false;

                this._uiRoot.FindChild("PackagePanelCover").gameObject.SetActive(true);
            }
        }
        private bool PurchaseAvailable()
        {
            return iapProductInfo != null && iapProductInfo.availableToPurchase && _interactable;
        }
        private void DisableDCDateTimeUI()
        {
            if(dcDateTime != null)
                dcDateTime.transform.parent.gameObject.SetActive(false);
        }
        /// <summary>
        /// Any positive remainder, even a fraction of a second, counts as not timed out; zero or
        /// negative means the countdown is over.
        /// </summary>
        public bool CheckDCTimeout()
        {
            return AutoSingletonManager<EncryptedStorage>.Instance.GetTimeSpanUntilIapDC().TotalSeconds < Double.Epsilon;
        }
        public void UpdateTimeUI()
        {
            if (_timeLimitProduct)
            {
                TimeSpan timespan = AutoSingletonManager<EncryptedStorage>.Instance.GetTimeSpanUntilIapDC();
                // Hours is the hour component without days, so a span of 1 day, 2 h, 3 min, 4 s
                // shows "2:03:04".
                dcDateTime.text = string.Format("{0}:{1:D2}:{2:D2}", timespan.Hours, timespan.Minutes, timespan.Seconds);
            }
        }
        public void LocalizeUI()
        {}
        /// <summary>
        /// Nothing here changes the slot; its display changes only when RefreshUI runs again.
        /// </summary>
        public void TryPurchase()
        {
            AutoSingletonManager<EncryptedStorage>.Instance.iapProduct.TryPurchaseProduct(iapId);
        }
        public void SetInteractable(bool active)
        {
            this._interactable = active;
        }
    }

    /// <summary>
    /// Slots are filled by fixed child index: child 0 is the ruby product and child 1 the gold
    /// product.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        var itemContainer = uiContainer.transform.FindChild("ShopPanel/ShopList");
        _itemUIList = new IAPItemUI[itemContainer.childCount];

        _itemUIList[0] = new IAPItemUI(this, consts.IAPIDS.RUBY, itemContainer.GetChild(0));
        _itemUIList[1] = new IAPItemUI(this, consts.IAPIDS.GOLD, itemContainer.GetChild(1));


        var packageContainer = uiContainer.transform.FindChild("ShopPanel/Package");
        // The Package panel itself is the slot root and is time-limited, so it must contain
        // Timer/Text.
        _itemUIAllInOnePackage = new IAPItemUI(this, consts.IAPIDS.KOMERU_ROOKIE, packageContainer, true);

        _dcDescription = uiContainer.transform.FindChild("ShopPanel/Package/DCDescription/Text").GetComponent<TextMeshProUGUI>();

        Button closeButton = uiContainer.transform.FindChild("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(this.ExecuteClose);

        Button restoreButton = uiContainer.transform.FindChild("RestoreButton").GetComponent<Button>();
        restoreButton.onClick.AddListener(this.RestoreIAP);

        _iapDescriptionPopup = uiContainer.transform.FindChild("IAPDescriptionPopup").gameObject;
        Button closePopupButton = _iapDescriptionPopup.transform.FindChild("BackImage/CloseButton").GetComponent<Button>();
        closePopupButton.onClick.AddListener(this.CloseDescriptionPopup);
        _textPopupCloseButton = closePopupButton.transform.FindChild("Text").GetComponent<TextMeshProUGUI>();
        _iapDescription = _iapDescriptionPopup.transform.FindChild("BackImage/Text").GetComponent<TextMeshProUGUI>();
        _iapDescirptionImage = _iapDescriptionPopup.transform.FindChild("BackImage/ImageBack/Image").GetComponent<Image>();

        // Holds a moment one day after the storage's recorded init time.
        _purchaseLimitDatetime = AutoSingletonManager<EncryptedStorage>.Instance.GetStorageInitDateTime().AddDays(1);
    }

    protected override  void Initialize()
    {
        base.Initialize();

        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();
        // Each subscription is disposed together with the view.
        this.OnEvent<OpenIAPShopCommand>().Subscribe((_) =>
        {
            ExecuteShow();
        }).DisposeWith(this);
        this.OnEvent<RefreshIAPShopUICommand>().Subscribe(_ =>
        {
            RefreshUI();
        }).DisposeWith(this);
        this.OnEvent<LanguageChangedEvent>().Subscribe(_ =>
        {
            LocalizeUI();
        }).DisposeWith(this);
    }
    private void LocalizeUI()
    {
        _dcDescription.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_IAP_24Sale);
        _textPopupCloseButton.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Close);
    }

    /// <summary>
    /// Until uFrame binding has finished, the view returns early: no refresh, no coroutine, and
    /// uiContainer is left as it is. Activation pushes a UI depth entry with ExecuteClose as its
    /// close handler, and deactivation pops it.
    /// </summary>
    public override void IsActiveChanged(bool active)
    {
		base.IsActiveChanged(active);

        if (!IAPShopUI.IsUFrameBindingFinished)
            return;
		
		if(active)
		{
			RefreshUI();
			
			_timeUpdateCoroutine = StartCoroutine(this.UpdateUITimeLimit());
			this.Publish(new UIEnabledEvent());
			this.Publish (new UIDepthChangeEvent (UIDepthChangeType.Push,ExecuteClose));
		}
		else
		{
			if(_timeUpdateCoroutine != null)
				StopCoroutine(_timeUpdateCoroutine);
			
			this.Publish (new UIDisabledEvent());
			this.Publish (new UIDepthChangeEvent (UIDepthChangeType.Pop));
		}
		
		if(uiContainer != null)
	        uiContainer.SetActive(active);
    }

    /// <summary>
    /// Re-reads store data for both list slots and the package.
    /// </summary>
    private void RefreshUI()
    {
        for (int i = 0; i < _itemUIList.Length; ++i)
        {
            _itemUIList[i].RefreshUI();
        }

        _itemUIAllInOnePackage.RefreshUI();
    }
    /// <summary>
    /// The loop condition asks storage for the remaining time. Every list slot is called, but only
    /// time-limited ones write text, so in practice only the package timer changes.
    /// WaitForSecondsRealtime keeps ticking when timeScale is zero. If the countdown is already
    /// over, the loop body is skipped and the cleanup runs at once.
    /// </summary>
    private IEnumerator UpdateUITimeLimit()
    {
        TimeSpan timespan = _purchaseLimitDatetime.Subtract(DateTime.Now);
        
        while(!_itemUIAllInOnePackage.CheckDCTimeout())
        {
            for (int i = 0; i < _itemUIList.Length; ++i)
            {
                _itemUIList[i].UpdateTimeUI();
            }
            _itemUIAllInOnePackage.UpdateTimeUI();

            yield return new WaitForSecondsRealtime(1f);

            timespan = _purchaseLimitDatetime.Subtract(DateTime.Now);
        }

        // Hides the sale description's parent and refreshes, so the package shows its cover and a
        // disabled timer.
        _dcDescription.transform.parent.gameObject.SetActive(false);
        RefreshUI();

    }
    private void RestoreIAP()
    {
        AutoSingletonManager<EncryptedStorage>.Instance.iapProduct.RestoreIAP();
    }

    /// <summary>
    /// Shared by every slot; it overwrites the sprite and text and stays open until its close
    /// button is pressed.
    /// </summary>
    public void ShowDescriptionPopup(Sprite imageSprite, string description)
    {
        _iapDescirptionImage.sprite = imageSprite;
        _iapDescription.text = description;

        _iapDescriptionPopup.SetActive(true);
    }
    private void CloseDescriptionPopup()
    {
        _iapDescriptionPopup.SetActive(false);
    }
}
