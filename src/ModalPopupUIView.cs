/*
 * Shows a modal popup built from event commands: a header as an image or text, a description, and
 * up to three buttons, Yes, Yes2 and No. Each shown button gets its listeners rebuilt so that a
 * click closes the popup before running the command's callback. Activation pushes a UI depth entry
 * with the close action, and deactivation pops it. Text styles are reapplied on start and on every
 * language change, and a tutorial command can show an arrow on Yes while locking the No button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UniRx;
using uFrame.Kernel;
using GameDataEditor;

public class ModalPopupUIView : ModalPopupUIViewBase
{
    private GameObject _goPopupPanel;
    private GameObject _goBackPanel;
    private Image _imgHeader;
    private TextMeshProUGUI _textHeader;
    private TextMeshProUGUI _textDescription;
    private Button _btnYes;
    private Button _btnYes2;
    private Button _btnNo;

    private TextMeshProUGUI _textYes;
    private TextMeshProUGUI _textYes2;
    private TextMeshProUGUI _textNo;

    /// <summary>
    /// Optional icon on the Yes button, shown only when a command supplies a sprite key for it.
    /// </summary>
    private Image _imgYesBtn;
    private Image _imgTutorialArrow;

    private ShowSingleModalPopupCommand _lowEmeraldPopupCommand;
    private ShowSingleModalPopupCommand _lowGoldPopupCommand;

    protected override void Awake()
    {
        base.Awake();

        _goPopupPanel = transform.Find("PnlPopup").gameObject;
        _goBackPanel = _goPopupPanel.transform.Find("PnlBack").gameObject;
        _imgHeader = _goBackPanel.transform.Find("ImgHeader").GetComponent<Image>();
        _textHeader = _goBackPanel.transform.Find("TextHeader").GetComponent<TextMeshProUGUI>();
        _textDescription = _goBackPanel.transform.Find("TextDesc").GetComponent<TextMeshProUGUI>();
        _btnYes = _goBackPanel.transform.Find("BtnGroup/BtnYes").GetComponent<Button>();
        _btnYes2 = _goBackPanel.transform.Find("BtnGroup/BtnYes2").GetComponent<Button>();
        _btnNo = _goBackPanel.transform.Find("BtnGroup/BtnNo").GetComponent<Button>();
        _imgYesBtn = _btnYes.transform.Find("Img").GetComponent<Image>();
        _textYes = _btnYes.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        _textNo = _btnNo.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        _textYes2 = _btnYes2.transform.FindChild("Text").GetComponent<TextMeshProUGUI>();
        _imgTutorialArrow = _btnYes.transform.Find("ImgTutorialArrow").GetComponent<Image>();
    }

    protected override void Initialize()
    {
        base.Initialize();

        ModalPopupUI.PopupType = OZPopupType.OnScreen;
        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();
        this.OnEvent<ShowModalPopupCommand>()
            .Subscribe(a =>
            {
                ShowModalPopup(a);
            }).DisposeWith(this);

        this.OnEvent<ShowSingleModalPopupCommand>()
            .Subscribe(a =>
            {
                ShowSingleModalPopup(a);
            }).DisposeWith(this);

        this.OnEvent<SetQuestOpenPopupTutorialArrowActiveCommand>()
            .Subscribe(a =>
            {
                SetQuestOpenPopupTutorialArrowActive(a.Active);
            }).DisposeWith(this);

        this.OnEvent<LanguageChangedEvent>().Subscribe(_ =>
        {
            LocalizeUI();
        }).DisposeWith(this);
    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        // Until uFrame binding has finished, no depth event is published and the container is left
        // as it is.
        if (!ModalPopupUI.IsUFrameBindingFinished) return;

        if (active)
        {
            // ExecuteClose is passed with the push so the depth handler can close this popup; the
            // matching pop carries no action.
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, ExecuteClose));
        }
        else
        {
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
        }

        if (uiContainer != null)
        {
            uiContainer.SetActive(active);
        }
    }

    private void LocalizeUI()
    {
        ResourceManager.Instance.SetTextStyleFromLocalization(_textHeader, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Header);
        ResourceManager.Instance.SetTextStyleFromLocalization(_textDescription, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Desc);
        ResourceManager.Instance.SetTextStyleFromLocalization(_textYes, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
        ResourceManager.Instance.SetTextStyleFromLocalization(_textNo, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
        ResourceManager.Instance.SetTextStyleFromLocalization(_textYes2, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
    }

    /// <summary>
    /// The single popup forces a one-button layout: header image, Yes2, No and the Yes icon are
    /// hidden, and only Yes is made visible by SetButtonCallback.
    /// </summary>
    public void ShowSingleModalPopup(ShowSingleModalPopupCommand command)
    {
        _imgHeader.gameObject.SetActive(false);

        _btnYes2.gameObject.SetActive(false);
        _btnNo.gameObject.SetActive(false);
        _imgYesBtn.gameObject.SetActive(false);

        // The header text is cleared, but its object's active state is left as the last popup set
        // it.
        _textHeader.text = string.Empty;
        _textDescription.text = command.description;

        // A null or empty confirm label falls back to the localized Close text, so Yes is never
        // shown unlabeled.
        if (string.IsNullOrEmpty(command.confirmDescription))
        {
            _textYes.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Close);
        }
        else
        {
            _textYes.text = command.confirmDescription;
        }
        SetButtonCallback(_btnYes, command.confirmCallback);

        ExecuteShow();
    }

	public void ShowModalPopup(ShowModalPopupCommand command)
	{
        SetHeader(command);

        _textDescription.text = command.description;

        SetButton(command);

        ExecuteShow();
    }

    /// <summary>
    /// A non-empty sprite key takes precedence: the image header is shown and the text header is
    /// hidden, otherwise the command's header string is shown.
    /// </summary>
    private void SetHeader(ShowModalPopupCommand command)
    {
        if (!string.IsNullOrEmpty(command.headerImgSpriteKey))
        {
            _imgHeader.sprite = ResourceManager.Instance.GetSpriteByGDEKey(command.headerImgSpriteKey, ResourceManager.CacheLifeTime.None);
            _imgHeader.gameObject.SetActive(true);
            _textHeader.gameObject.SetActive(false);
        }
        else
        {
            _imgHeader.gameObject.SetActive(false);
            _textHeader.text = command.header;
            _textHeader.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each button is hidden when its label is null or empty; visible buttons are switched on
    /// inside SetButtonCallback, not here.
    /// </summary>
    private void SetButton(ShowModalPopupCommand command)
    {
        if (string.IsNullOrEmpty(command.yesDescription))
        {
            _btnYes.gameObject.SetActive(false);
        }
        else
        {
            _textYes.text = command.yesDescription;
            SetButtonCallback(_btnYes, command.yesCallback);

            // The icon is only toggled while Yes is shown; a hidden Yes leaves it unchanged.
            if (!string.IsNullOrEmpty(command.yesBtnImgSpriteKey))
            {
                _imgYesBtn.sprite = ResourceManager.Instance.GetSpriteByGDEKey(command.yesBtnImgSpriteKey, ResourceManager.CacheLifeTime.None);
                _imgYesBtn.gameObject.SetActive(true);
            }
            else
            {
                _imgYesBtn.gameObject.SetActive(false);
            }
        }

        if (string.IsNullOrEmpty(command.yes2Description))
        {
            _btnYes2.gameObject.SetActive(false);
        }
        else
        {
            _textYes2.text = command.yes2Description;
            SetButtonCallback(_btnYes2, command.yes2Callback);
        }

        if (string.IsNullOrEmpty(command.noDescription))
        {
            _btnNo.gameObject.SetActive(false);
        }
        else
        {
            _textNo.text = command.noDescription;
            SetButtonCallback(_btnNo, command.noCallback);
            // With forceYes the No button is still shown but cannot be clicked, so the player must
            // pick a Yes option.
            _btnNo.interactable = !command.forceYes;
        }
    }

    private void SetButtonCallback(Button button, UnityAction callback)
    {
        // Removing old listeners first keeps callbacks from earlier popups from piling up on the
        // same button.
        button.onClick.RemoveAllListeners();
        // ExecuteClose is added before the callback, so the popup closes first and the callback
        // then runs, whether or not one was given.
        button.onClick.AddListener(ExecuteClose);

        if (callback != null)
        {
            button.onClick.AddListener(callback);
        }
        button.gameObject.SetActive(true);
    }

    private void SetQuestOpenPopupTutorialArrowActive(bool active)
    {
        if(active)
        {
            // Moving the popup to the last sibling makes uGUI draw it above its siblings while the
            // arrow is shown.
            transform.rectTransform().SetAsLastSibling();
        }


        _imgTutorialArrow.gameObject.SetActive(active);
        // Turning the arrow off makes No clickable again, whatever forceYes the current popup had.
        _btnNo.interactable = !active;
    }

    public enum PopupState
    {
        None,
        Show,
        Yes,
        No,
    }
}
