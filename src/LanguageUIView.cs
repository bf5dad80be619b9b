/*
 * Runs a popup for choosing one of five languages. Each toggle's handler sets
 * Localization.Language, writes the code into the user info record and publishes
 * LanguageChangedEvent. This view also listens for that event to relabel itself, and it opens on
 * OpenLanguageUICommand. Activation pushes a depth entry, syncs the toggles to the current
 * language and shows the container; deactivation pops the entry and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using GameDataEditor;
using PixelCrushers.DialogueSystem;

public class LanguageUIView : LanguageUIViewBase
{
    private TextMeshProUGUI _textTitle;
    private TextMeshProUGUI _textCloseButton;

    private Toggle _toggleKorean;
    private Toggle _toggleEnglish;
    private Toggle _toggleJapanese;
    private Toggle _toggleGerman;
    private Toggle _toggleFrench;

    private Button _btnClose;

    protected override void Awake()
    {
        base.Awake();

        // Every widget is found by a fixed path under uiContainer/PnlBackground.
        var pnlBackground = uiContainer.transform.Find("PnlBackground");
        var pnlToggleGroup = pnlBackground.Find("ToggleGroupLanguage");

        _textTitle = pnlBackground.transform.Find("TextTitle").GetComponent<TextMeshProUGUI>();

        _toggleKorean = pnlToggleGroup.Find("ToggleKorean").GetComponent<Toggle>();
        _toggleEnglish = pnlToggleGroup.Find("ToggleEnglish").GetComponent<Toggle>();
        _toggleJapanese = pnlToggleGroup.Find("ToggleJapanese").GetComponent<Toggle>();
        _toggleGerman = pnlToggleGroup.Find("ToggleGerman").GetComponent<Toggle>();
        _toggleFrench = pnlToggleGroup.Find("ToggleFrench").GetComponent<Toggle>();
        
        _btnClose = pnlBackground.Find("BtnClose").GetComponent<Button>();
        _textCloseButton = _btnClose.transform.Find("Text").GetComponent<TextMeshProUGUI>();
    }

    public override void Bind()
    {
        base.Bind();

        // Each handler receives the toggle's new state but ignores it, so only the language check
        // inside decides whether anything changes.
        this.BindToggleToHandler(_toggleKorean, OnKoreanToggleSelected);
        this.BindToggleToHandler(_toggleEnglish, OnEnglishToggleSelected);
        this.BindToggleToHandler(_toggleJapanese, OnJapaneseToggleSelected);
        this.BindToggleToHandler(_toggleGerman, OnGermanToggleSelected);
        this.BindToggleToHandler(_toggleFrench, OnFrenchToggleSelected);

        // The close button goes through the view model's ExecuteClose.
        this.BindButtonToHandler(_btnClose, () => LanguageUI.ExecuteClose());
    }

    protected override void Initialize()
    {
        base.Initialize();
        // The popup type is set before any show request can arrive.
        LanguageUI.PopupType = OZPopupType.OnScreen;
        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();
        this.OnEvent<OpenLanguageUICommand>().Subscribe(_ =>
        {
            LanguageUI.ExecuteShow();
        }).DisposeWith(this);

        this.OnEvent<LanguageChangedEvent>().Subscribe(_ =>
        {
            LocalizeUI();
        }).DisposeWith(this);
    }

    private void LocalizeUI()
    {
        // Labels and styles are re-read on each language change, so a switch made here updates
        // this popup immediately.
        _textTitle.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_MainMenu_Language_Header);

        _textCloseButton.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Close);

        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_textTitle, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Title);
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_textCloseButton, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        // Before bindings finish, neither a depth event is published nor the container toggled.
        if (!LanguageUI.IsUFrameBindingFinished)
        {
            return;
        }

        if (active)
        {
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, ExecuteClose));
            SetCurrentToggle();
        }
        else
        {
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
        }

        // The container's visibility follows active, and the null check guards a missing
        // container.
        if(uiContainer != null)
        {
            uiContainer.SetActive(active);
        }
    }

    private void SetCurrentToggle()
    {
        // A null code, or one outside the five handled, leaves the toggles as they are.
        var currentLang = Localization.Language;

        if (currentLang != null)
        {
            switch (currentLang)
            {
                case "kr":
                    // If setting isOn fires the bound handler, that handler returns early because
                    // the code already matches.
                    _toggleKorean.isOn = true;
                    break;

                case "en":
                    _toggleEnglish.isOn = true;
                    break;

                case "jp":
                    _toggleJapanese.isOn = true;
                    break;

                case "ge":
                    _toggleGerman.isOn = true;
                    break;

                case "fr":
                    _toggleFrench.isOn = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Without the equality check, every toggle event would rewrite the same code and publish a
    /// redundant LanguageChangedEvent.
    /// </summary>
    private void OnKoreanToggleSelected(bool active)
    {
        if (string.Equals(Localization.Language, "kr"))
        {
            return;
        }

        Localization.Language = "kr";

        // Keeps the stored user setting in step with the active language. The publish that follows
        // makes listening views relocalize.
        AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language = Localization.Language;
        Publish(new LanguageChangedEvent());
    }

    /// <summary>
    /// Same steps as the Korean handler, with code "en".
    /// </summary>
    private void OnEnglishToggleSelected(bool active)
    {
        if (string.Equals(Localization.Language, "en"))
        {
            return;
        }

        Localization.Language = "en";

        AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language = Localization.Language;
        Publish(new LanguageChangedEvent());
    }

    /// <summary>
    /// Same steps as the Korean handler, with code "jp".
    /// </summary>
    private void OnJapaneseToggleSelected(bool active)
    {
        if (string.Equals(Localization.Language, "jp"))
        {
            return;
        }

        Localization.Language = "jp";

        AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language = Localization.Language;
        Publish(new LanguageChangedEvent());
    }

    /// <summary>
    /// Same steps as the Korean handler, with code "ge".
    /// </summary>
    private void OnGermanToggleSelected(bool active)
    {
        if (string.Equals(Localization.Language, "ge"))
        {
            return;
        }

        Localization.Language = "ge";

        AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language = Localization.Language;
        Publish(new LanguageChangedEvent());
    }

    /// <summary>
    /// Same steps as the Korean handler, with code "fr".
    /// </summary>
    private void OnFrenchToggleSelected(bool active)
    {
        if (string.Equals(Localization.Language, "fr"))
        {
            return;
        }

        Localization.Language = "fr";

        AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language = Localization.Language;
        Publish(new LanguageChangedEvent());
    }
}
