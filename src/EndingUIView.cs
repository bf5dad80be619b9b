/*
 * Plays the ending scene once. After the base view starts, it makes sure resource data is loaded,
 * hides both panels by alpha, sets up the banner and close buttons and announces that scene setup
 * has finished. The ending coroutine switches to ending music, fades in the banner panel after
 * four seconds and then waits, with no time limit, until the close button sets _cancelFlag. It
 * then fades the panel out and clears the field music, and GoToMainMenu saves, raises the ending
 * count, resets and reloads game data and moves to the main menu scene.
 */
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class EndingUIView : EndingUIViewBase
{
    private const float _fadeDuration = 2.0f;
    private const float _waitDuration = 3.0f;
    private CanvasGroup _creditCanvasGroup;
    private CanvasGroup _appLinkCanvasGroup;
    private Transform _endingPagePanel;
    private Transform _appLinkPanel;
    private Button _appLinkButton;
    private Button _closeButton;
    /// <summary>
    /// Set only by the close button and never reset, so the sequence passes CancelWait once per
    /// view.
    /// </summary>
    private bool _cancelFlag;

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        // If the scene opens without game data loaded, ResourceManager is initialized here, before
        // the sprite lookups below use it.
        if (GameDataEditor.GDEDataManager.DataDictionary == null)
        {
            AutoSingletonManager<ResourceManager>.InitInstance(true);
        }

        _endingPagePanel = transform.Find("EndingPagePanel");
        _appLinkPanel = transform.Find("AppLinkPanel");

        _creditCanvasGroup = _endingPagePanel.GetComponent<CanvasGroup>();
        _creditCanvasGroup.alpha = 0;

        _appLinkCanvasGroup = _appLinkPanel.GetComponent<CanvasGroup>();
        _appLinkCanvasGroup.alpha = 0;

        _appLinkButton = _appLinkPanel.Find("AppLinkImage").GetComponent<Button>();
        SetImageAndLinkToButton(_appLinkButton);
        _closeButton = _appLinkPanel.Find("CloseButton").GetComponent<Button>();
        _closeButton.onClick.AddListener(OnCancelClicked);

        SceneSetupEvent evt = new SceneSetupEvent();
        evt.State = SceneSetupEventState.End;
        Publish(evt);

        ShowEnding();
    }

    public void ShowEnding()
    {
        StartCoroutine(EndingSequence());
    }

    IEnumerator EndingSequence()
    {
        _endingPagePanel.gameObject.SetActive(true);

        SetMusicCommand setMusicCmd = new SetMusicCommand();
        setMusicCmd.Category = "field";
        setMusicCmd.PlayPoint = "Ending";
        Publish(setMusicCmd);

        RefreshMusicCommand refMusicCmd = new RefreshMusicCommand(1.0f, 1.5f);
        Publish(refMusicCmd);

        // Waits _waitDuration plus one, which is four seconds, before the banner panel appears.
        yield return new WaitForSeconds(_waitDuration + 1.0f);
        
        _appLinkPanel.gameObject.SetActive(true);
        // The one-second fade is not awaited, so a close click during the fade-in already ends the
        // wait.
        _appLinkCanvasGroup.DOFade(1.0f, 1.0f);

        yield return StartCoroutine(CancelWait());

        // The button is hidden at once while the panel fades out; the one-second wait below lets
        // that fade finish before the scene changes.
        _appLinkCanvasGroup.DOFade(0.0f, 1.0f);
        _appLinkButton.gameObject.SetActive(false);

        ClearMusicCommand clearMusicCmd = new ClearMusicCommand();
        clearMusicCmd.Category = "field";
        Publish(clearMusicCmd);
        // The same refresh command created above is published again once the field music is
        // cleared.
        Publish(refMusicCmd);

        yield return new WaitForSeconds(1.0f);

        yield return null;

        GoToMainMenu();
    }

    void GoToMainMenu()
    {
        // The ending count's setter stores it at once; the reset and reload that follow touch only
        // the dialogue data.
        Publish(new SaveGDEDataCommand());

        var saveData = AutoSingletonManager<GDEHelper>.Instance.GetData<GameDataEditor.GDEGame_SaveDataData>(GameDataEditor.GDEItemKeys.Game_SaveData_SaveData);
        ++saveData.endingCount;

        Publish(new ResetGameDataCommand());
        Publish(new LoadGameDataCommand());

        GameStatusChangeCommand stsChgCmd = new GameStatusChangeCommand();
        stsChgCmd.NextStatus = GameStatus.GameToMainMenu;
        Publish(stsChgCmd);

        SceneTransitionCommand sceneChgCmd = new SceneTransitionCommand();
        sceneChgCmd.UnloadSceneName = "EndingScene";
        sceneChgCmd.LoadSceneName = "MainMenuScene";
        sceneChgCmd.LoadingType = LoadingType.BlackScreen;
        Publish(sceneChgCmd);
    }

    IEnumerator CancelWait()
    {
        while (_cancelFlag == false)
        {
            yield return null;
        }
    }

    private void OnCancelClicked()
    {
        _cancelFlag = true;
    }

    public void SetImageAndLinkToButton(Button button)
    {
        if (button == null)
            return;

        Image logo = button.transform.Find("Logo").GetComponent<Image>();
        Image name = button.transform.Find("Text").GetComponent<Image>();
        // Both sprites are loaded without caching and sized to their native size.
        logo.sprite = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedSpriteByGDEKey(GameDataEditor.GDEItemKeys.Game_Sprite_Sprite_YBBanner_Logo_Dorvivex,
            ResourceManager.CacheLifeTime.None);
        logo.SetNativeSize();
        name.sprite = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedSpriteByGDEKey(GameDataEditor.GDEItemKeys.Game_Sprite_Sprite_YBBanner_Text,
            ResourceManager.CacheLifeTime.None);
        name.SetNativeSize();

        // Removing existing listeners first leaves a single OnAdClicked handler if this is called
        // again.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnAdClicked);
    }

    void OnAdClicked()
    {
        // Only Android and iPhone open an address; on any other platform the click does nothing.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://app.appsflyer.com/com.Dorvivex.YellowBricks?pid=YellowBricks_Heartless");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://app.appsflyer.com/idYOUR_IOS_APP_ID?pid=YellowBricks_Heartless");
                break;
        }
    }
}
