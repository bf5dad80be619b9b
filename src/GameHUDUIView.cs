/*
 * Runs the in-game HUD. Awake looks up buttons, labels, notice badges and tutorial arrows by fixed
 * child paths, and Bind wires four buttons to handlers that publish open-UI commands. Initialize
 * and OnApplyPersistentData set the labels, the status button sprite and the side buttons'
 * interactivity from localization, dialogue and save data. Notice badges go through pending flags
 * that a later check turns into a visible badge with a punch animation. Tutorial helpers raise the
 * HUD to the top sibling and move a target UI under the tutorial panel, and clicks made while that
 * panel is shown send Sequencer messages.
 */
using DG.Tweening;
using GameDataEditor;
using Welravia.Util;
using PixelCrushers.DialogueSystem;
using TMPro;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class GameHUDUIView : GameHUDUIViewBase {
    /// <summary>
    /// Root of the HUD hierarchy; every other lookup in Awake starts from here or its children.
    /// </summary>
    private Transform _trGroupGameHUD;
    private Button _btnStatusUI;
    private Image _imgStatusUIBtnNotice;
    private Image _imgStatusUIBtnTutorialArrow;
    /// <summary>
    /// Pending request to pop the status badge; CheckAndShowStatusUINoticeForAnimEvent consumes it
    /// and a status button click cancels it.
    /// </summary>
    private bool _shouldShowStatusUINotice =false;

    private Transform _trGroupSideUI;
    private Transform _trGroupSideUIBtn;
    private Button _btnPause;
    private Button _btnFacebook;
    private Button _btnStoryReviewUI;
    private Button _btnBasketUI;
    private TextMeshProUGUI _textPauseUIBtn;
    private TextMeshProUGUI _textStoryReviewUIBtn;
    private TextMeshProUGUI _textFacebook;
    private TextMeshProUGUI _textBasketUIBtn;
    private Image _imgStoryReviewUIBtnNotice;
    /// <summary>
    /// Pending request to pop the story-review badge, handled the same way as the status flag.
    /// </summary>
    private bool _shouldShowStoryReviewUINotice =false;
    private Image _imgBasketUIBtnTutorialArrow;
    private Image _imgStoryReviewUIBtnTutorialArrow;
    private Image _imgTutorialPanel;
    /// <summary>
    /// Sibling index the focused UI had before FocusUIForTutorial moved it; -1 means none was
    /// recorded, so UnfocusUIForTutorial keeps the index the reparent gave it.
    /// </summary>
    private int _backupFocusedUISlibingIndexForTutorial = -1;

    protected override void Awake() {
        base.Awake();

        // Transform.Find returns null for a missing path, so the GetComponent calls that follow
        // would throw; the prefab must contain every named child.
        _trGroupGameHUD = uiContainer.transform.Find("GroupGameHUD");
        _trGroupSideUI = _trGroupGameHUD.Find("GroupSideUI");
        _trGroupSideUIBtn = _trGroupSideUI.Find("GroupBtn");

        _btnPause = _trGroupSideUIBtn.Find("BtnPause").GetComponent<Button>();
        _btnFacebook = _trGroupSideUIBtn.Find("BtnFacebook").GetComponent<Button>();
        _btnStoryReviewUI = _trGroupSideUIBtn.Find("BtnStoryReviewUI").GetComponent<Button>();
        _btnBasketUI = _trGroupSideUIBtn.Find("BtnBasketUI").GetComponent<Button>();

        _textPauseUIBtn = _btnPause.transform.Find("TextName").GetComponent<TextMeshProUGUI>();
        _textFacebook = _btnFacebook.transform.Find("TextName").GetComponent<TextMeshProUGUI>();
        _textStoryReviewUIBtn = _btnStoryReviewUI.transform.Find("TextName").GetComponent<TextMeshProUGUI>();
        _textBasketUIBtn = _btnBasketUI.transform.Find("TextName").GetComponent<TextMeshProUGUI>();

        // Each side button must hold a child "TextName" with a TextMeshProUGUI, and the
        // story-review and basket buttons must also hold their badge and arrow images.
        _imgStoryReviewUIBtnNotice = _btnStoryReviewUI.transform.FindChild("ImgNotice").GetComponent<Image>();
        _imgBasketUIBtnTutorialArrow = _btnBasketUI.transform.Find("ImgTutorialArrow").GetComponent<Image>();
        _imgStoryReviewUIBtnTutorialArrow = _btnStoryReviewUI.transform.Find("ImgTutorialArrow").GetComponent<Image>();

        _btnStatusUI = _trGroupGameHUD.Find("BtnStatusUI").GetComponent<Button>();
        _imgStatusUIBtnNotice = _btnStatusUI.transform.Find("ImgNotice").GetComponent<Image>();
        _imgStatusUIBtnTutorialArrow = _btnStatusUI.transform.Find("ImgTutorialArrow").GetComponent<Image>();

        _imgTutorialPanel = _trGroupGameHUD.Find("ImgTutorialPanel").GetComponent<Image>();
    }

    /// <summary>
    /// Only four buttons get handlers; the Facebook button gets none and is hidden later by
    /// SetupSideUIButtonPosition.
    /// </summary>
    public override void Bind() {
        base.Bind();

        this.BindButtonToHandler(_btnPause, OnPauseClicked);
        this.BindButtonToHandler(_btnStoryReviewUI, OnStoryReviewUIBtnClicked);
        this.BindButtonToHandler(_btnBasketUI, OnBasketUIBtnClicked);
        this.BindButtonToHandler(_btnStatusUI, OnStatusUIBtnClicked);
    }

    /// <summary>
    /// Runs after Awake has cached the references, so the setup helpers can use them directly.
    /// </summary>
    protected override void Initialize() {
        base.Initialize();
        LocalizeUI();
        SetupStatusUIBtn();
        SetupSideUI();
    }

    private void LocalizeUI() {
        _textPauseUIBtn.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Setting);
        _textStoryReviewUIBtn.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_StoryReview);
        _textBasketUIBtn.text= AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Basket);
        // The remove-ad label sits under a button that is not cached, so it is looked up here; its
        // text is set only when the component exists.
        TextMeshProUGUI txt = _trGroupSideUIBtn.Find("BtnNoAdUI/TextName").GetComponent<TextMeshProUGUI>();
        if(txt != null) {
            txt.text= AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_StatusUI_Basket_Text_RemoveAd);
        }
    }

    protected override void SubscribeEvent() {
        base.SubscribeEvent();

        // Re-runs LocalizeUI so the labels follow a language change without rebuilding the view.
        OnEvent<LanguageChangedEvent>()
            .Subscribe(_ => {
                LocalizeUI();
            }).DisposeWith(this);

        // Both reset paths clear the badges and their pending flags so no stale notice survives a
        // data reset.
        OnEvent<ResetAllDataEvent>()
            .Subscribe(_ => {
                ClearUIUpdateNotification();
            }).DisposeWith(this);

        OnEvent<ResetGameDataCommand>()
            .Subscribe(_ => {
                ClearUIUpdateNotification();
            }).DisposeWith(this);
    }

    /// <summary>
    /// Clears the pending flags before hiding the images, so a later check cannot show the badges
    /// again.
    /// </summary>
    public void ClearUIUpdateNotification() {
        SetShouldShowStatusUINotice(false);
        SetShouldShowStoryReviewUINotice(false);
        _imgStoryReviewUIBtnNotice.gameObject.SetActive(false);
        _imgStatusUIBtnNotice.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the container is toggled, which keeps this component alive to receive events while the
    /// HUD is hidden.
    /// </summary>
    public override void IsActiveChanged(bool active) {
        base.IsActiveChanged(active);
        if(uiContainer != null) uiContainer.SetActive(active);
    }

    protected override void ResetAniamtorTrigger() {
        base.ResetAniamtorTrigger();
        // Also clears the joystick trigger so a queued one cannot fire after the base triggers are
        // reset.
        _animator.ResetTrigger("Show_VirtualJoystick");
    }

    public override void ShowVirtualJoystickExecuted(ShowVirtualJoystickCommand command) {
        base.ShowVirtualJoystickExecuted(command);
        // Triggers are reset first so only Show_VirtualJoystick is pending when it is set.
        if(_animator != null) {
            ResetAniamtorTrigger();
            _animator.SetTrigger("Show_VirtualJoystick");
        }
    }

    public Transform GetGroupGameHUD() {
        return _trGroupGameHUD;
    }

    private void OnStatusUIBtnClicked() {
        _imgStatusUIBtnNotice.gameObject.SetActive(false);
        _shouldShowStatusUINotice = false;
        // Sequencer.Message is sent only while the tutorial panel is visible, so the tutorial
        // sequence can advance on this click.
        if(_imgTutorialPanel.gameObject.activeSelf) Sequencer.Message("StatusUIBtnClicked");
        Publish(new OpenStatusUICommand());
    }

    public void SetShouldShowStatusUINotice(bool shouldShow) {
        _shouldShowStatusUINotice = shouldShow;
    }

    public Button GetStatusUIBtn() {
        return _btnStatusUI;
    }

    /// <summary>
    /// Hides the badge and drops any pending request; used when reset data is ready.
    /// </summary>
    private void ResetStatusUIBtn() {
        _imgStatusUIBtnNotice.gameObject.SetActive(false);
        _shouldShowStatusUINotice = false;
    }

    /// <summary>
    /// Raising the whole HUD to the last sibling draws it above sibling UIs, and the button is
    /// switched on so the arrow has something to point at.
    /// </summary>
    public void SetStatusUIBtnTutorialArrowActive(bool active) {
        if(active) {
            transform.rectTransform().SetAsLastSibling();
            if(!_btnStatusUI.isActiveAndEnabled) {
                _btnStatusUI.gameObject.SetActive(true);
            }
        }
        _imgStatusUIBtnTutorialArrow.gameObject.SetActive(active);
    }

    /// <summary>
    /// Reads the dialogue actor field, splits it on '_' and parses the second part: for a value
    /// like "A_5" the part "5" parses to 5, which is at least 4, so the Tin sprite is used; "A_2"
    /// gives the Human sprite. A value with no '_' makes the index throw, and a non-numeric part
    /// leaves the sprite unchanged.
    /// </summary>
    public void SetupStatusUIBtn() {
        string status = DialogueLua.GetActorField("Tinwoodman", "Status").AsString.Split('_')[1];
        int character;
        if(int.TryParse(status, out character)) {
            if(character >= 4) {
                _btnStatusUI.image.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(
                    GDEItemKeys.Game_Sprite_Sprite_UI_Game_StatusButton_Tinwoodman_Tin, ResourceManager.CacheLifeTime.All);
            } else {
                _btnStatusUI.image.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(
                    GDEItemKeys.Game_Sprite_Sprite_UI_Game_StatusButton_Tinwoodman_Human, ResourceManager.CacheLifeTime.All);
            }
        }
    }

    private void OnPauseClicked() {
        Publish(new OpenPauseUICommand());
    }

    public Button GetPauseBtn() {
        return _btnPause;
    }

    /// <summary>
    /// Each side button becomes clickable only once its tutorial is recorded as finished in the
    /// save data.
    /// </summary>
    private void SetupSideUI() {
        GDEGame_SaveDataData saveData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData);
        _btnStoryReviewUI.interactable = saveData.isStoryReviewUITutorialFinished;
        _btnBasketUI.interactable = saveData.isBasketUITutorialFinished;

        SetupSideUIButtonPosition();
    }

    /// <summary>
    /// With ignoreLayout set, the layout group skips these buttons, so they keep their current
    /// positions while it rearranges.
    /// </summary>
    public void SetSideUIButtonIgnoreLayoutActive(bool active) {
        _btnFacebook.GetComponent<LayoutElement>().ignoreLayout = active;
        _btnPause.GetComponent<LayoutElement>().ignoreLayout = active;
        _btnStoryReviewUI.GetComponent<LayoutElement>().ignoreLayout = active;
        _btnBasketUI.GetComponent<LayoutElement>().ignoreLayout = active;
    }

    private void SetupSideUIButtonPosition() {
        _btnFacebook.gameObject.SetActive(false);
    }

    private void OnFacebookButtonClicked() {

        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }

    private void OnStoryReviewUIBtnClicked() {
        _imgStoryReviewUIBtnNotice.gameObject.SetActive(false);
        // Clears the badge on click; the pending story-review flag is left as it is.
        if(_imgTutorialPanel.gameObject.activeSelf) Sequencer.Message("StoryReviewUIBtnClicked");
        Publish(new OpenStoryReviewUICommand());
    }

    private void OnBasketUIBtnClicked() {
        if(_imgTutorialPanel.gameObject.activeSelf) Sequencer.Message("BasketUIBtnClicked");
        Publish(new OpenBasketUICommand());
    }

    private void OnIAPUIBtnClicked() {
        Publish(new OpenIAPShopCommand());
    }

    public Button GetBasketUIBtn() {
        return _btnBasketUI;
    }

    public Button GetStoryReviewUIBtn() {
        return _btnStoryReviewUI;
    }

    public Transform GetGroupSideBtnTransform() {
        return _trGroupSideUIBtn;
    }

    public void SetShouldShowStoryReviewUINotice(bool shouldShow) {
        _shouldShowStoryReviewUINotice = shouldShow;
    }

    public void SetBasketUIBtnTutorialArrowActive(bool active) {
        // Raises the whole HUD so the arrow draws above sibling UIs.
        if(active) transform.rectTransform().SetAsLastSibling();
        _imgBasketUIBtnTutorialArrow.gameObject.SetActive(active);
    }

    public void SetStoryReviewUIBtnTutorialArrowActive(bool active) {
        if(active) transform.rectTransform().SetAsLastSibling();
        _imgStoryReviewUIBtnTutorialArrow.gameObject.SetActive(active);
    }

    /// <summary>
    /// Records the target's sibling index, raises the HUD and shows the panel as its last child,
    /// then reparents the target into the panel with world position kept, so it shows on top of the
    /// panel at the same spot. The target is switched on if it was hidden.
    /// </summary>
    public void FocusUIForTutorial(Transform targetUI) {
        _backupFocusedUISlibingIndexForTutorial = targetUI.GetSiblingIndex();
        transform.rectTransform().SetAsLastSibling();
        _imgTutorialPanel.gameObject.SetActive(true);
        _imgTutorialPanel.transform.SetAsLastSibling();
        if(!targetUI.gameObject.activeSelf) targetUI.gameObject.SetActive(true);
        targetUI.SetParent(_imgTutorialPanel.transform, true);
    }

    /// <summary>
    /// Takes child 0 of the panel as the focused UI, so this pairs with a single FocusUIForTutorial
    /// call; the UI goes back under targetParent with world position kept and, if one was recorded,
    /// at its old sibling index.
    /// </summary>
    public void UnfocusUIForTutorial(Transform targetParent) {
        Transform unfocusedUI = _imgTutorialPanel.transform.GetChild(0);
        unfocusedUI.SetParent(targetParent, true);
        _imgTutorialPanel.gameObject.SetActive(false);
        if(_backupFocusedUISlibingIndexForTutorial != -1) {
            unfocusedUI.SetSiblingIndex(_backupFocusedUISlibingIndexForTutorial);
        }
    }

    /// <summary>
    /// Turns each pending flag into a visible badge with a punch-scale pop (0.6 punch, 0.5 s,
    /// vibrato 6), but only when the badge is not already shown. The flag is cleared either way, so
    /// each request pops at most once.
    /// </summary>
    private void CheckAndShowStatusUINoticeForAnimEvent() {
        if(_shouldShowStatusUINotice) {
            if(!_imgStatusUIBtnNotice.isActiveAndEnabled) {
                _imgStatusUIBtnNotice.gameObject.SetActive(true);
                _imgStatusUIBtnNotice.transform.DOPunchScale(new Vector3(0.6f, 0.6f), 0.5f, 6);
            }
            _shouldShowStatusUINotice = false;
        }
        if(_shouldShowStoryReviewUINotice) {
            if(!_imgStoryReviewUIBtnNotice.isActiveAndEnabled) {
                _imgStoryReviewUIBtnNotice.gameObject.SetActive(true);
                _imgStoryReviewUIBtnNotice.transform.DOPunchScale(new Vector3(0.6f, 0.6f), 0.5f, 6);
            }
            _shouldShowStoryReviewUINotice = false;
        }
    }
    protected override void OnResetAllDataReadyEventHandler() {
        base.OnResetAllDataReadyEventHandler();
        ResetStatusUIBtn();
    }

    /// <summary>
    /// Reapplies the status sprite and side-button state once saved data is loaded, since both
    /// depend on it.
    /// </summary>
    protected override void OnApplyPersistentData() {
        base.OnApplyPersistentData();
        SetupStatusUIBtn();
        SetupSideUI();
    }
}
