/*
 * Shows a yes / no window from either show command, keeps its texts localized, and reports its
 * answer through State and the given callbacks. Awake finds the child widgets by path, Bind wires
 * both buttons to Answer, and SubscribeEvent routes the commands into ShowWindow. When the window
 * becomes active after binding, it pushes a UI depth entry whose back handler is OnCancelClicked,
 * and pops that entry when it hides.
 */
using GameDataEditor;
using TMPro;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// OK / Cancel window: ShowOXWindowPortalCommand (a place name and a description) and
/// ShowOXWindowQuestCommand (a quest header and its description) fill it and show it. Either button
/// closes it before running its callback; the back key counts as Cancel.
/// </summary>
public class OXWindowUIView : OXWindowUIViewBase
{
    /// <summary>
    /// Where a window stands; EventManagerService waits while its trigger window is in Show.
    /// </summary>
    public enum OXWindowState
    {
        /// <summary>
        /// None until a window is first shown; Answer moves Show to Ok or Cancel, after which
        /// clicks do nothing until the next ShowWindow.
        /// </summary>
        None,
        Show,
        Ok,
        Cancel,
    }

    /// <summary>
    /// Found by path under PnlBackground in Awake; if a child is renamed in the prefab, Find
    /// returns null and the GetComponent call throws.
    /// </summary>
    private TextMeshProUGUI _textHeader;
    private TextMeshProUGUI _textBody;
    private TextMeshProUGUI _textFooter;
    private Button _btnOk;
    private Button _btnCancel;
    private TextMeshProUGUI _textOk;
    private TextMeshProUGUI _textCancel;

    /// <summary>
    /// The shown window's callbacks; Answer clears them, and a later ShowWindow replaces them.
    /// </summary>
    private UnityAction _okCallback;
    private UnityAction _cancelCallback;

    public OXWindowState State { get; private set; }

    protected override void Awake()
    {
        base.Awake();

        Transform pnlBackground = uiContainer.transform.Find("PnlBackground");
        _textHeader = pnlBackground.Find("TextHeader").GetComponent<TextMeshProUGUI>();
        _textBody = pnlBackground.Find("TextBody").GetComponent<TextMeshProUGUI>();
        _textFooter = pnlBackground.Find("TextFooter").GetComponent<TextMeshProUGUI>();
        _btnOk = pnlBackground.Find("BtnGroup/BtnOk").GetComponent<Button>();
        _btnCancel = pnlBackground.Find("BtnGroup/BtnCancel").GetComponent<Button>();
        _textOk = _btnOk.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        _textCancel = _btnCancel.transform.Find("Text").GetComponent<TextMeshProUGUI>();
    }

    public override void Bind()
    {
        base.Bind();

        this.BindButtonToHandler(_btnOk, OnOkClicked);
        this.BindButtonToHandler(_btnCancel, OnCancelClicked);
    }

    protected override void Initialize()
    {
        base.Initialize();

        OXWindowUI.PopupType = OZPopupType.OnScreen;
        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        this.OnEvent<ShowOXWindowPortalCommand>().Subscribe(ShowPortalWindow).DisposeWith(this);
        this.OnEvent<ShowOXWindowQuestCommand>().Subscribe(ShowQuestWindow).DisposeWith(this);
        // Only the button labels and text styles are refreshed; the header, body and footer
        // strings of an open window stay as they were.
        this.OnEvent<LanguageChangedEvent>().Subscribe(_ => LocalizeUI()).DisposeWith(this);
    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        // Until binding has finished, no depth event is published and the container is left as it
        // is.
        if (!OXWindowUI.IsUFrameBindingFinished) return;

        if (active)
        {
            // Because the back handler is OnCancelClicked, the back key answers Cancel, and Answer
            // ignores it unless State is Show.
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, OnCancelClicked));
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
        ResourceManager resources = AutoSingletonManager<ResourceManager>.Instance;
        _textOk.text = resources.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Yes);
        _textCancel.text = resources.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_No);

        resources.SetTextStyleFromLocalization(_textHeader, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Header);
        resources.SetTextStyleFromLocalization(_textBody, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Desc);
        resources.SetTextStyleFromLocalization(_textFooter, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Desc);
        resources.SetTextStyleFromLocalization(_textOk, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
        resources.SetTextStyleFromLocalization(_textCancel, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
    }

    public void ShowPortalWindow(ShowOXWindowPortalCommand command)
    {
        // A portal window has no header, so only the body and footer lines stay visible.
        ShowWindow(null, command.Body, command.Footer, command.OkCallback, command.CancelCallback);
    }

    public void ShowQuestWindow(ShowOXWindowQuestCommand command)
    {
        // A quest window leaves the body empty, which hides TextBody.
        ShowWindow(command.Header, null, command.Footer, command.OkCallback, command.CancelCallback);
    }

    /// <summary>
    /// An empty text hides its line. The callbacks replace those of an earlier window.
    /// </summary>
    private void ShowWindow(string header, string body, string footer, UnityAction okCallback, UnityAction cancelCallback)
    {
        SetText(_textHeader, header);
        SetText(_textBody, body);
        SetText(_textFooter, footer);
        _okCallback = okCallback;
        _cancelCallback = cancelCallback;
        // Show must be set before the window opens, since Answer ignores clicks in every other
        // state.
        State = OXWindowState.Show;

        ExecuteShow();
    }

    private static void SetText(TextMeshProUGUI text, string value)
    {
        // For example, a null header gives an empty text and an inactive TextHeader object.
        text.text = value ?? string.Empty;
        text.gameObject.SetActive(!string.IsNullOrEmpty(value));
    }

    private void OnOkClicked()
    {
        Answer(OXWindowState.Ok, _okCallback);
    }

    private void OnCancelClicked()
    {
        Answer(OXWindowState.Cancel, _cancelCallback);
    }

    /// <summary>
    /// Only a shown window answers, once; it closes before the callback runs, so the callback may
    /// open another window.
    /// </summary>
    private void Answer(OXWindowState state, UnityAction callback)
    {
        if (State != OXWindowState.Show) return;

        // The callback was passed in as a parameter, so clearing the fields does not lose it;
        // because everything is reset before the callback runs, a callback that calls ShowWindow
        // keeps the new window's state and callbacks.
        State = state;
        _okCallback = null;
        _cancelCallback = null;
        ExecuteClose();

        if (callback != null)
        {
            callback();
        }
    }
}
