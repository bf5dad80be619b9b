/*
 * Drives a basket menu with two buff rows: index 0 is StoneNavigator and index 1 is
 * GalleryNavigator. Awake wraps the Element0 and Element1 children in UsableBasketUIElement
 * objects and creates an AdController. OnBasketUseClicked applies a buff at once while use is
 * free; otherwise it applies the buff only after a rewarded ad finishes. ActivateBuff and
 * DeactivateBuff change the buffType of one shared ActivateBuffCommand, _latestBuff, and publish
 * it. Event subscriptions reset that buff on quest start, quest end, level end and gallery unlock,
 * and show or hide the tutorial highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UniRx;
using GameDataEditor;
using TMPro;
using DG.Tweening;
using PixelCrushers.DialogueSystem;

public class BasketUIView : BasketUIViewBase
{
    /// <summary>
    /// Injected view model, read only in the ConversationEvent filter to check whether the current
    /// quest is at its last entry.
    /// </summary>
    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    const int _tutorialIndex = 0;
    /// <summary>
    /// Sizes the element array. Awake fills exactly indices 0 and 1, and the loops in LocalizeUI
    /// and BasketUpdate rely on both being set.
    /// </summary>
    const int _maxUseBasketCount = 2; // 바구니 종류 수와 딱 맞음.
    const int _maxUpgradeBasketCount = 2;
    const float _defaultPlayerSpeed = 2.5f;
    const int _tutorialElementIndex = 0;

    /// <summary>
    /// The single command object reused for every publish. Its buffType is the current selection,
    /// read by GetSelectedBuff, by the rows' UpdateUI and by the event filters.
    /// </summary>
    ActivateBuffCommand _latestBuff;
    AnalyticsBasketUseEvent _analyticsBasketUseEvent;

    Transform _basketMenuGrid;
    UsableBasketUIElement[] _usableBasketUIElements;
    bool _allUsedOnce = false;
    bool _firstUsed = false;

    int _reaminGalleryObjectCount;

    Transform _trTutorialPanel;
    Transform _trTutorialArrow;

    /// <summary>
    /// Binds one menu row to its buff type and its GDE text data. The root must have Title,
    /// Description and UseButton children, and UseButton must have ShowAdText and UseText children;
    /// otherwise a lookup fails during construction.
    /// </summary>
    class UsableBasketUIElement
    {
        GDEUser_StatusUIBasketData gdeData;

        TextMeshProUGUI _title;
        TextMeshProUGUI _description;
        Button _useButton;

        TextMeshProUGUI _showAdTextObject;
        TextMeshProUGUI _useTextObject;

        BasketUIView _basketUIView;
        string _iapId;
        BuffType _buffType;

        Vector2 useButtonPosition;
        Vector2 removeAdButtonPosition;

        public UsableBasketUIElement(
            BasketUIView view,
            BuffType buffType,
            string iapId,
            Transform root,
            GDEUser_StatusUIBasketData data,
            System.Action useAction = null,
            System.Action removeAdAction = null)
        {
            gdeData = data;
            _basketUIView = view;
            _iapId = iapId;
            _buffType = buffType;
            _title = root.FindChild("Title").GetComponent<TextMeshProUGUI>();
            _description = root.FindChild("Description").GetComponent<TextMeshProUGUI>();
            _useButton = root.FindChild("UseButton").GetComponent<Button>();

            _showAdTextObject = _useButton.transform.FindChild("ShowAdText").GetComponent<TextMeshProUGUI>();
            _useTextObject = _useButton.transform.FindChild("UseText").GetComponent<TextMeshProUGUI>();

            // With no useAction, the button gets no click listener.
            if (useAction != null)
                _useButton.onClick.AddListener(() => useAction());

            // Remembers the button's layout position; UpdateUI puts the button back here whenever
            // the row is not free.
            useButtonPosition = _useButton.rectTransform().anchoredPosition;
            LocalizeUI();
        }

        public void LocalizeUI()
        {
            _title.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(gdeData.buffName);
            _description.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(gdeData.buffDescription);
            _useTextObject.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_StatusUI_Basket_Text_Use);
            _showAdTextObject.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_StatusUI_Basket_Text_AdForUse);
        }

        /// <summary>
        /// Shows the "use" label when the row is free and the "watch ad" label otherwise. It
        /// disables the button of the currently selected buff so that buff can't be picked again
        /// while it is active.
        /// </summary>
        public void UpdateUI()
        {
            bool freeToUse = IsFreeToUse();
            bool isActivated = _buffType == _basketUIView.GetSelectedBuff();
            _showAdTextObject.gameObject.SetActive(!freeToUse);
            _useTextObject.gameObject.SetActive(freeToUse);
            _useButton.interactable = !isActivated;
            _useButton.rectTransform().anchoredPosition = !freeToUse ? useButtonPosition : removeAdButtonPosition;           
        }

        public bool IsBasketTutorialFinished()
        {
            return AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).isBasketUITutorialFinished;
        }

        /// <summary>
        /// Use is free only while the save data's basket tutorial flag is unset. Once the flag is
        /// set, every use of every row requires a finished ad.
        /// </summary>
        public bool IsFreeToUse()
        {
            return !IsBasketTutorialFinished();
        }

        public Button GetUseButton()
        {
            return _useButton;
        }
    }

    
    #region UIViewController methods
    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        _latestBuff = new ActivateBuffCommand();
        _latestBuff.buffType = BuffType.NoBuff;

        // Expects a "Menu" child holding "Element0" and "Element1".
        _basketMenuGrid = uiContainer.transform.Find("Menu");

        _usableBasketUIElements = new UsableBasketUIElement[_maxUseBasketCount];

        var gdeData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_StatusUIBasketData>(GDEItemKeys.User_StatusUIBasket_Basket_Menu_0);
        var basketTransform = _basketMenuGrid.FindChild("Element0");
        string iapId = null;

        // Row 0 uses Basket_Menu_0 data with StoneNavigator; row 1 below uses Basket_Menu_1 with
        // GalleryNavigator. These indices must match the switch in ActivateBuff.
        _usableBasketUIElements[0] = new UsableBasketUIElement(
            this,
            BuffType.StoneNavigator,
            iapId,
            basketTransform,
            gdeData,
            () => { OnBasketUseClicked(0); },
            () => { OnRemoveAdsClicked(); }
        );

        gdeData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_StatusUIBasketData>(GDEItemKeys.User_StatusUIBasket_Basket_Menu_1);
        basketTransform = _basketMenuGrid.FindChild("Element1");
        iapId = null;

        _usableBasketUIElements[1] = new UsableBasketUIElement(
            this,
            BuffType.GalleryNavigator,
            iapId,
            basketTransform,
            gdeData,
            () => { OnBasketUseClicked(1); } ,
            () => { OnRemoveAdsClicked(); }
            );

        // Replaces the instance made at the start of Awake. The buff starts as NoBuff, with a
        // duration ten days after now.
        _latestBuff = new ActivateBuffCommand();
        _latestBuff.buffType = BuffType.NoBuff;
        _latestBuff.duration = DateTime.Now.AddDays(10);

        _adController = new AdController();
        _trTutorialPanel = uiContainer.transform.Find("ImgTutorialPanel");
        // The tutorial arrow sits under row 0's use button, so the highlight always points at the
        // StoneNavigator row.
        _trTutorialArrow = uiContainer.transform.Find("Menu/Element0/UseButton/ImgTutorialArrow");

    }

    protected override void Initialize()
    {
        base.Initialize();

        BasketUI.PopupType = OZPopupType.NewScreen;
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        this.OnEvent<OpenBasketUICommand>()
            .Subscribe(_ => ExecuteShow())
            .DisposeWith(this);

        // DeactivateBuff ignores its index, so passing _lastActivatedIndex here simply resets the
        // buff to NoBuff.
        this.OnEvent<GameStatusChangedEvent>()
            .Where(a =>
            (_latestBuff.buffType == BuffType.EventNavigator || _latestBuff.buffType == BuffType.StoneNavigator) &&                        // 현재버프가 스톤네비게이터의 이펙트 버프 or 이벤트 네비게이터이며,
            a.PrevStatus == GameStatus.Normal && a.Status == GameStatus.Event &&    // 일반 모드에서 이벤트 모드로 변경됨과
            a.EventType == OZEventType.Quest)                                       // 이벤트 종류가 퀘스트와 관련됨
            .Subscribe(_ =>
            {
                DeactivateBuff(_lastActivatedIndex);
            })
            .DisposeWith(this);

        this.OnEvent<ConversationEvent>()
            .Where(a =>
            (_latestBuff.buffType == BuffType.EventNavigator || _latestBuff.buffType == BuffType.StoneNavigator) &&                        // 현재버프가 스톤네비게이터의 이펙트 버프 or 이벤트 네비게이터이며,
            a.EventType == OZEventType.Quest && a.State == ConversationEventState.End &&                        // 마지막 퀘스트을 성공한 다음
            gameManager.EventManager.QuestManager.CurQuestInfo.IsLastEntry())                // 마지막 퀘스트 정보가 있음.
            .Subscribe(_ =>
            {
                DeactivateBuff(_lastActivatedIndex);
            })
            .DisposeWith(this);

        // At the end of level-end preparation, a GalleryNavigator buff is cleared; other buffs
        // stay.
        this.OnEvent<LevelEndReadyEvent>()
            .Where(a => (a.State == LevelEndReadyEventState.End))
            .Subscribe(cmd =>
            {
                if (_latestBuff.buffType == BuffType.GalleryNavigator)
                {
                    DeactivateBuff(0);
                }
            }).DisposeWith(this);

        this.OnEvent<UnlockGalleryCommand>()
            .Subscribe(_ => CancelGalleryNavBuff())
            .DisposeWith(this);

        this.OnEvent<LanguageChangedEvent>()
            .Subscribe(_ => LocalizeUI())
            .DisposeWith(this);

        // Caches the latest answer to RequestGalleryObjectExistCommand for the check in
        // OnBasketUseClicked.
        this.OnEvent<InformGalleryObjectExistCommand>()
            .Subscribe(cmd => _galleryObjectExistInField = cmd.state)
            .DisposeWith(this);

        this.OnEvent<SetFocusingSandWitchBtnActiveCommand>()
            .Subscribe(a => SetFocusingSandWitchBtnActive(a.Active))
            .DisposeWith(this);
    }
    
    /// <summary>
    /// When active, moves this view to the last sibling so it draws above its siblings, shows the
    /// tutorial panel and arrow, and disables row 1 so only row 0 can be pressed. Turning it off
    /// re-enables row 1 without rechecking the selected buff.
    /// </summary>
    private void SetFocusingSandWitchBtnActive(bool active)
    {
        if(active)
        {
            transform.rectTransform().SetAsLastSibling();
        }
        _trTutorialPanel.gameObject.SetActive(active);
        _trTutorialArrow.gameObject.SetActive(active);
        _usableBasketUIElements[1].GetUseButton().interactable = !active;
    }

    private void LocalizeUI()
    {
        for (int i = 0; i < _usableBasketUIElements.Length; ++i)
            _usableBasketUIElements[i].LocalizeUI();
    }

    /// <summary>
    /// Before uFrame binding finishes it returns early, so the container is not toggled either. On
    /// show, it pushes a depth entry carrying ExecuteClose and refreshes every row; on hide, it
    /// pops that entry.
    /// </summary>
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);
        if (!BasketUI.IsUFrameBindingFinished)
        {
            return;
        }

        if (active)
        {
            Publish(new UIEnabledEvent());
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, ExecuteClose));

            this.BasketUpdate();
        }
        else
        {
            Publish(new UIDisabledEvent());
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
        }

        if (uiContainer != null)
        {
            uiContainer.SetActive(active);
        }
    }
    #endregion



    void BasketUpdate()
    {
        for (int i = 0; i < _usableBasketUIElements.Length; i++)
            _usableBasketUIElements[i].UpdateUI();
    }

    void CancelGalleryNavBuff()
    {
        if (_latestBuff.buffType == BuffType.GalleryNavigator)
        {
            DeactivateBuff(_lastActivatedIndex);
        }
    }
    #region Getters
    public BuffType GetSelectedBuff()
    {
        return _latestBuff.buffType;
    }

    #endregion

    #region Subscriber methods
    /// <summary>
    /// Row 1 needs a gallery object in the field. The buff is applied at once when the row is free,
    /// or from the ad's success callback otherwise.
    /// </summary>
    public void OnBasketUseClicked(int index)
    {

        if (!_usableBasketUIElements.IsValidIndex(index))
            return;

        if (index == 1)
        {
            // The field is read right after publishing, so it reflects this request only if
            // InformGalleryObjectExistCommand is handled before Publish returns; otherwise the
            // previous value is used.
            Publish(new RequestGalleryObjectExistCommand());
            if (!_galleryObjectExistInField)
            {
                var cmd = new ShowSingleModalPopupCommand();
                cmd.description = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Basket_CantFindGallery_Description); ;
                Publish(cmd);

                return;
            }
        }

        // Recorded before the buff is applied, so it changes even if the ad is later skipped or
        // fails.
        _lastActivatedIndex = index;

        if (_usableBasketUIElements[index].IsFreeToUse())
        {
            ActivateBuff(index);
        }
        else
        {
            // The lambda captures index, so a finished ad activates the row that was clicked. If
            // the ad is skipped, fails or is not ready, nothing is activated.
            _adController.RequestAd(()=> {
                ActivateBuff(index);
            });

        }
        // Sent on every row-0 click that passes the checks, whether the buff was applied at once
        // or an ad was requested. Dialogue System sequences waiting for this message can then
        // continue.
        if(index == 0)
        {
            Sequencer.Message("SandWitchBtnClicked");
        }
    }

    /// <summary>
    /// Closes this view first, then asks for the in-app purchase shop to open.
    /// </summary>
    public void OnRemoveAdsClicked()
    {
        ExecuteClose();
        Publish(new OpenIAPShopCommand());
    }
    #endregion

    AdController _adController;

    #region Activate/DeactivateBuff
    /// <summary>
    /// -1 until a row has been clicked.
    /// </summary>
    int _lastActivatedIndex = -1;
    bool _galleryObjectExistInField;

    /// <summary>
    /// Maps 0 to StoneNavigator and 1 to GalleryNavigator; any other index publishes NoBuff. After
    /// publishing the shared command, it closes the view. For example, index 1 publishes
    /// GalleryNavigator and then calls ExecuteClose.
    /// </summary>
    public void ActivateBuff(int index)
    {
        BuffType buffType = BuffType.NoBuff;
        switch (index)
        {
            case 0:
                buffType = BuffType.StoneNavigator;
                break;
            case 1 :
                buffType = BuffType.GalleryNavigator;break;
        }

        _latestBuff.buffType = buffType;
        Publish(_latestBuff);
        ExecuteClose();
    }

    /// <summary>
    /// The index is not used: any call resets the shared command to NoBuff and publishes it.
    /// </summary>
    public void DeactivateBuff(int index)
    {
        _latestBuff.buffType = BuffType.NoBuff;
        Publish(_latestBuff);
    }
    #endregion

}
