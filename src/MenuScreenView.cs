using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu screen of the main menu. Continue, New Game and the language button are its own buttons
/// (the generated base wires only the gallery and credit buttons); Continue can be pressed only when
/// a save exists, the language button opens the language picker.
/// The device back key opens the quit popup through OnQuitPopupClicked.
/// </summary>
public class MenuScreenView : MenuScreenViewBase
{
    private Button _btnContinue;
    private Button _btnNewGame;
    private Button _btnLanguage;

    /// <summary>
    /// The buttons are looked up under uiContainer by name, so the layout must hold
    /// uiContainer/BtnContinue, uiContainer/BtnNewGame and uiContainer/BtnLanguage.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        _btnContinue = uiContainer.transform.Find("BtnContinue").GetComponent<Button>();
        _btnNewGame = uiContainer.transform.Find("BtnNewGame").GetComponent<Button>();
        _btnLanguage = uiContainer.transform.Find("BtnLanguage").GetComponent<Button>();
    }

    public override void Bind()
    {
        base.Bind();

        this.BindButtonToHandler(_btnContinue, ExecuteSelectContinue);
        this.BindButtonToHandler(_btnNewGame, ExecuteSelectNewGame);
        this.BindButtonToHandler(_btnLanguage, () => Publish(new OpenLanguageUICommand()));
    }

    protected override void Initialize()
    {
        base.Initialize();
        RefreshContinueButton();
    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);
        if (active) RefreshContinueButton();
    }

    private void RefreshContinueButton()
    {
        _btnContinue.interactable = !MMTools.IsSaveFileNonExistantOrEmpty(ResourceManager.SAVE_FILE_PATH, ResourceManager.SAVE_FILE_NAME);
    }

    /// <summary>
    /// Asks before quitting; choosing no only dismisses the popup.
    /// </summary>
    public void OnQuitPopupClicked()
    {
        ShowModalPopupCommand commandQuit = new ShowModalPopupCommand();
        commandQuit.header = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Quit_Header);
        commandQuit.description = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_QuitInMainMenu_Description);
        commandQuit.yesDescription = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Yes);
        commandQuit.noDescription = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_No);
        commandQuit.yesCallback = Application.Quit;
        commandQuit.noCallback = null;

        Publish(commandQuit);
    }
}
