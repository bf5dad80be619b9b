/*
 * Plays the startup sequence: two logos, then a headphone notice, each held for a minimum real
 * time, and then publishes a transition from IntroScene to MainMenuScene behind a black screen.
 * The data-load command is published while the first logo is showing, so loading overlaps the
 * display.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameDataEditor;

public class IntroSceneRootView : IntroSceneRootViewBase
{
    /// <summary>
    /// Minimum display durations, in seconds of unscaled real time.
    /// </summary>
    const float _timeMinShowHeadphone = 2.5f;
    const float _timeMinShowWelraviaLogo = 2f;
    const float _timeMinShowGSLogo = 2f;

    private Transform _pnlIntro;
    private Image _imgGSLogo;
    private Image _imgWelraviaLogo;
    private GameObject _goHeadphone;
    private TextMeshProUGUI _textHeadphone;

    private void Awake()
    {
        _pnlIntro = transform.Find("PnlIntro");
        _imgGSLogo = _pnlIntro.Find("ImgGSLogo").GetComponent<Image>();
        _imgWelraviaLogo = _pnlIntro.Find("ImgWelraviaLogo").GetComponent<Image>();
        _goHeadphone = _pnlIntro.Find("Headphone").gameObject;
        _textHeadphone = _goHeadphone.transform.Find("Text").GetComponent<TextMeshProUGUI>();
    }

    protected override IEnumerator Start()
    {
        // Lets the base Start finish, then waits one more frame before the sequence begins.
        yield return StartCoroutine(base.Start());

        yield return null;
        StartCoroutine(ShowIntro());
    }

    IEnumerator ShowIntro()
    {
        yield return StartCoroutine(ShowWelraviaLogo());
        yield return StartCoroutine(ShowGSLogo());
        yield return StartCoroutine(ShowHeadphone());

        SceneTransitionCommand command = new SceneTransitionCommand();
        command.UnloadSceneName = "IntroScene";
        command.LoadSceneName = "MainMenuScene";
        command.LoadingType = LoadingType.BlackScreen;

        Publish(command);

        yield break;
    }
    
    IEnumerator ShowWelraviaLogo()
    {
        _imgWelraviaLogo.gameObject.SetActive(true);

        // Waits a frame so the logo is visible before the timer starts and before data loading is
        // triggered. Time spent inside SettingGame counts toward the 2 seconds.
        yield return null;
        float timeShowWelraviaLogoStart = Time.realtimeSinceStartup;

        SettingGame();

        // For example, a start at 10.0 keeps yielding until real time passes 12.0.
        while (Time.realtimeSinceStartup <= timeShowWelraviaLogoStart + _timeMinShowWelraviaLogo)
        {
            yield return null;
        }
    }

    IEnumerator ShowGSLogo()
    {
        _imgWelraviaLogo.gameObject.SetActive(false);
        _imgGSLogo.gameObject.SetActive(true);

        yield return null;
        float timeShowGSLogoStart = Time.realtimeSinceStartup;

        while (Time.realtimeSinceStartup <= timeShowGSLogoStart + _timeMinShowGSLogo)
        {
            yield return null;
        }
    }

    IEnumerator ShowHeadphone()
    {
        // Here the timer starts before the text is localized and shown, with no extra frame first.
        float timeShowHeadphoneStart = Time.realtimeSinceStartup;
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_textHeadphone, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Intro_Headphone);
        _textHeadphone.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_Intro_Headphone);

        _imgGSLogo.gameObject.SetActive(false);
        _goHeadphone.SetActive(true);
        
        while (Time.realtimeSinceStartup <= timeShowHeadphoneStart + _timeMinShowHeadphone)
        {
            yield return null;
        }
    }
    
    /// <summary>
    /// Only publishes the data-load command. Its handling happens elsewhere.
    /// </summary>
    void SettingGame()
    {
        Publish(new LoadGDEDataCommand());
    }
}
