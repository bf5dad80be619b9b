/*
 * Drives the credits screen. Awake caches the section header texts and info objects by fixed paths
 * under uiContainer, hides the dev-by line and one of the two special-thanks names, and writes the
 * version label. Initialize and every LanguageChangedEvent fill the headers with localized
 * strings. Showing the screen pushes a UI depth level with ExecuteClose as its action, and hiding
 * it pops that level.
 */
using TMPro;
using UnityEngine;
using UniRx;
using uFrame.Kernel;

public class CreditScreenView : CreditScreenViewBase
{
    #region Properties
    const float _fadeDuration = 2.0f;

    private TextMeshProUGUI _textVersion;
  
    private TextMeshProUGUI _textDirecterHeader;
    private TextMeshProUGUI _textArtistHeader;
    private TextMeshProUGUI _textDeveloperHeader;
    private TextMeshProUGUI _textGameDesignerHeader;
    private TextMeshProUGUI _textQAHeader;
    private TextMeshProUGUI _textMusicNSoundHeader;
    private TextMeshProUGUI _textSpecialThanksToHeader;

    private GameObject _devByText;
    private GameObject _SpecialThanksToDorvivex;
    private GameObject _SpecialThanksToDallalia;
    #endregion

    #region mono
    /// <summary>
    /// Lookup order matters: the special-thanks header must be cached before its parent is searched
    /// for the name objects.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // Paths are fixed; if a node is renamed, Find returns null and GetComponent throws, so
        // Awake stops at that line.
        _textDirecterHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/Director/Header").GetComponent<TextMeshProUGUI>();
        _textArtistHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/Artist/Header").GetComponent<TextMeshProUGUI>();
        _textDeveloperHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/Developer/Header").GetComponent<TextMeshProUGUI>();
        _textGameDesignerHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/GameDesigner/Header").GetComponent<TextMeshProUGUI>();
        _textQAHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/QA/Header").GetComponent<TextMeshProUGUI>();
        _textMusicNSoundHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/MusicNSound/Header").GetComponent<TextMeshProUGUI>();
        _textSpecialThanksToHeader = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Member/SpecialThanksTo/Header").GetComponent<TextMeshProUGUI>();

        // The dev-by line is always hidden on load.
        _devByText = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Info/DevByPubBy").gameObject;
        _devByText.SetActive(false);
        // Both special-thanks names are hidden, then only Name_Dorvivex is shown again.
        _SpecialThanksToDorvivex = _textSpecialThanksToHeader.transform.parent.FindChild("Name_Dorvivex").gameObject;
        _SpecialThanksToDallalia = _textSpecialThanksToHeader.transform.parent.FindChild("Name_Dallalia").gameObject;
        _SpecialThanksToDallalia.SetActive(false);
        _SpecialThanksToDorvivex.SetActive(false);
        _SpecialThanksToDorvivex.SetActive(true);

        // The version label is a hard-coded literal; it is not read from build settings.
        _textVersion = uiContainer.transform.Find("ScrollPanel/PnlCreditMenu/Info/TextVersion").GetComponent<TextMeshProUGUI>();
        _textVersion.text = "v1.3.2";
    }

    protected override void Initialize()
    {
        base.Initialize();
        // LocalizeUI relies on the header fields Awake cached.
        LocalizeUI();
    }
    #endregion

    #region Events
    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        // Not filtered by visibility, so headers are re-localized even while the screen is hidden.
        OnEvent<LanguageChangedEvent>()
            .Subscribe(_ =>
            {
                LocalizeUI();
            })
            .DisposeWith(this);
    }
    #endregion

    #region Private
    /// <summary>
    /// Only the section headers are localized; member names and info text keep their scene text.
    /// </summary>
    private void LocalizeUI()
    {
        _textDirecterHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_Directer);
        _textArtistHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_Artist);
        _textDeveloperHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_Developer);
        _textGameDesignerHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_GameDesigner);
        _textQAHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_QA);
        _textMusicNSoundHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_MusicNSound);
        _textSpecialThanksToHeader.text = ResourceManager.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Credit_Header_SpeacialThanksTo);
    }
    #endregion

    #region Overrides
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);
        if (!CreditScreen.IsUFrameBindingFinished) return;

        if (active)
        {
            // Registers ExecuteClose as the close action for the new depth level.
            Publish(
               new UIDepthChangeEvent(
                   UIDepthChangeType.Push,
                   ExecuteClose));
        }
        else
        {
            // Pops the depth level with no callback once the screen is hidden.
            Publish(
                new UIDepthChangeEvent(
                    UIDepthChangeType.Pop,
                    null));
        }
    }
    #endregion
}
