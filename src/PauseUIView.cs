/*
 * Drives the pause menu: Awake looks up the title, five buttons and their labels by child path,
 * Bind wires each button to a handler, and an OpenPauseUICommand event sets the view model active.
 * When activity flips, IsActiveChanged publishes enable and depth events and starts a coroutine
 * that freezes time one frame later; deactivation restores a time scale of 1 and pops the depth.
 * The button handlers only build and publish commands (confirmation popups for quit and
 * return-to-menu, achievements, a save), so the actual work happens in whatever handles them.
 * LocalizeUI refills every label and style at Initialize and on each LanguageChangedEvent.
 */
using GameDataEditor;
using static MMTools;
using PixelCrushers.DialogueSystem;
using System.Collections;
using System.Text;
using TMPro;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class PauseUIView : PauseUIViewBase {
	private TextMeshProUGUI _textTitle;
	
	private Button _btnSaveGame;
	private Button _btnAchievement;
	private Button _btnToMenu;
	private Button _btnQuitGame;
	private Button _btnClose;

	private TextMeshProUGUI _textSaveGameButton;
	private TextMeshProUGUI _textAchievementButton;
	private TextMeshProUGUI _textToMenuButton;
	private TextMeshProUGUI _textQuitGameButton;
	private TextMeshProUGUI _textCloseButton;

	private Coroutine _coroutinePauseClickSequence = null;
	private StringBuilder _sbChapterDescription;

	protected override void Awake() {
		base.Awake();

		// The hierarchy must match these names: Find returns null for a missing child, and the
		// next Find or GetComponent on that null then throws.
		Transform tPnlBackground = uiContainer.transform.Find("PnlBackground");
		Transform tGroupButton = tPnlBackground.Find("GroupButton");

		_textTitle = tPnlBackground.Find("TextTitle").GetComponent<TextMeshProUGUI>();
		_btnClose = tPnlBackground.Find("BtnClose").GetComponent<Button>();

		_btnSaveGame = tGroupButton.Find("BtnSaveGame").GetComponent<Button>();
		_btnAchievement = tGroupButton.Find("BtnAchievement").GetComponent<Button>();
		_btnToMenu = tGroupButton.Find("BtnToMenu").GetComponent<Button>();
		_btnQuitGame = tGroupButton.Find("BtnQuitGame").GetComponent<Button>();

		// Passing true includes inactive children, so a label disabled in the prefab is still
		// found and can be localized.
		_textSaveGameButton = _btnSaveGame.GetComponentInChildren<TextMeshProUGUI>(true);
		_textAchievementButton = _btnAchievement.GetComponentInChildren<TextMeshProUGUI>(true);
		_textToMenuButton = _btnToMenu.GetComponentInChildren<TextMeshProUGUI>(true);
		_textQuitGameButton = _btnQuitGame.GetComponentInChildren<TextMeshProUGUI>(true);
		_textCloseButton = _btnClose.GetComponentInChildren<TextMeshProUGUI>(true);

		_sbChapterDescription = new StringBuilder();
	}

	public override void Bind() {
		base.Bind();

		this.BindButtonToHandler(_btnSaveGame, OnSaveGameClicked);
		this.BindButtonToHandler(_btnAchievement, OnArchivementsClicked);
		this.BindButtonToHandler(_btnToMenu, OnToMenuClicked);
		this.BindButtonToHandler(_btnQuitGame, OnQuitGameClicked);
		// The close button calls ExecuteClose, the same callback registered with the push
		// UIDepthChangeEvent when the menu opens.
		this.BindButtonToHandler(_btnClose, ExecuteClose);
	}
	
	protected override void SubscribeEvent() {
		base.SubscribeEvent();

		// Opening only sets IsActive; the remaining open work runs in IsActiveChanged. DisposeWith
		// ties each subscription's lifetime to this view.
		this.OnEvent<OpenPauseUICommand>().Subscribe(_ => {
			PauseUI.IsActive = true;
		}).DisposeWith(this);
		this.OnEvent<LanguageChangedEvent>().Subscribe(_ => {
			LocalizeUI();
		}).DisposeWith(this);
	}

	protected override void Initialize() {
		base.Initialize();

		PauseUI.PopupType = OZPopupType.OnScreen;
		LocalizeUI();
	}
	/// <summary>
	/// Each label gets its text and then a style looked up by localization key; the four menu
	/// buttons share one style key, while the close button uses the modal popup button style.
	/// </summary>
	private void LocalizeUI() {
		_textTitle.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Setting);
		_textSaveGameButton.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_Pause_Menu_Button_SaveGame);
		_textAchievementButton.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_Pause_Menu_Button_Achievement);
		_textToMenuButton.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_Pause_Menu_Button_ToMenu);
		_textQuitGameButton.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_Pause_Menu_Button_QuitGame);
		_textCloseButton.text = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Close);

		ResourceManager.Instance.SetTextStyleFromLocalization(_textTitle, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Title);
		ResourceManager.Instance.SetTextStyleFromLocalization(_textSaveGameButton, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Menu_Button_Text);
		ResourceManager.Instance.SetTextStyleFromLocalization(_textAchievementButton, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Menu_Button_Text);
		ResourceManager.Instance.SetTextStyleFromLocalization(_textToMenuButton, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Menu_Button_Text);
		ResourceManager.Instance.SetTextStyleFromLocalization(_textQuitGameButton, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Menu_Button_Text);
		ResourceManager.Instance.SetTextStyleFromLocalization(_textCloseButton, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text);
	}
	public override void IsActiveChanged(bool active) {
		base.IsActiveChanged(active);

		// base.IsActiveChanged has already run, but until uFrame binding finishes no events are
		// published and the container is not toggled.
		if(!PauseUI.IsUFrameBindingFinished) { return; }

		if (active) {
			this.Publish(new UIEnabledEvent());
			// The push hands ExecuteClose to the depth system as this menu's close action; the
			// matching Pop on deactivation passes null.
			this.Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, ExecuteClose));

			// A sequence still running from an earlier open is stopped before a new one starts, so
			// only one copy is active.
			if (_coroutinePauseClickSequence != null) {
				StopCoroutine(_coroutinePauseClickSequence);
			}
			_coroutinePauseClickSequence = StartCoroutine(PauseClickSequence());
		} else {
			// Closing restores a time scale of 1, the counterpart of the zero that
			// PauseClickSequence sets.
			Time.timeScale = 1;
			this.Publish(new UIDisabledEvent());
			this.Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
		}

		// The container is toggled last, after the events, and only when it exists.
		if (uiContainer != null) {
			uiContainer.SetActive(active);
		}
	}
	/// <summary>
	/// Quit asks for confirmation first: Yes calls Application.Quit, and No has no callback.
	/// </summary>
	private void OnQuitGameClicked() {
		ShowModalPopupCommand commandQuit = new ShowModalPopupCommand();
		commandQuit.header = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Quit_Header);
		commandQuit.description = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_QuitInGame_Description);
		commandQuit.yesDescription = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Yes);
		commandQuit.noDescription = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_No);
		commandQuit.yesCallback = Application.Quit;
		commandQuit.noCallback = null;
		
		
		Publish(commandQuit);
	}
	private void OnToMenuClicked() {
		ShowModalPopupCommand commandMenu = new ShowModalPopupCommand();
		commandMenu.header = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_ToMainMenu_Header);
		commandMenu.description = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_ToMainMenu_Description);
		commandMenu.yesDescription = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_Yes);
		commandMenu.noDescription = ResourceManager.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Button_No);
		commandMenu.yesCallback = ToMenuConfirm;
		commandMenu.noCallback = null;

		Publish(commandMenu);
	}

	/// <summary>
	/// Runs as the Yes callback of the menu popup: hides the pause menu (which, once binding is
	/// finished, restores time scale 1 via IsActiveChanged), announces GameToMainMenu, clears music
	/// through a Dialogue System sequence, then requests a black-screen transition that unloads the
	/// level named by the Lua variable CurLevelName and loads MainMenuScene.
	/// </summary>
	private void ToMenuConfirm() {
		PauseUI.IsActive = false;
		GameStatusChangeCommand gameCommand = new GameStatusChangeCommand();
		gameCommand.NextStatus = GameStatus.GameToMainMenu;
		Publish(gameCommand);

		DialogueManager.PlaySequence(@"ClearAllMusic();");

		SceneTransitionCommand transitionCommand = new SceneTransitionCommand();
		transitionCommand.UnloadSceneName = DialogueLua.GetVariable(@"CurLevelName").AsString;
		transitionCommand.LoadSceneName = @"MainMenuScene";
		transitionCommand.LoadingType = LoadingType.BlackScreen;
		Publish(transitionCommand);
	}

	private void OnArchivementsClicked() {
		Publish(new ShowAchievementCommand());
	}

	/// <summary>
	/// Requests a save that includes the player position and reports its outcome through the system
	/// message.
	/// </summary>
	private void OnSaveGameClicked() {
		SaveGameDataCommand saveGameCommand = new SaveGameDataCommand();
		saveGameCommand.ShouldSavePlayerPosition = true;
		saveGameCommand.UseSystemMessage = true;
		Publish(saveGameCommand);
	}

	/// <summary>
	/// Disables Save while a quest is in progress, then waits one frame before setting the time
	/// scale to 0, so the frame in which the menu opens still updates at normal speed.
	/// </summary>
	private IEnumerator PauseClickSequence() {
		_btnSaveGame.interactable = GameManager.EventManager.QuestManager.IsOnQuest == false;
		yield return null;
		Time.timeScale = 0;
	}
}
