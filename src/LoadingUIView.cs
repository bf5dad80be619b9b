using System.Collections.Generic;
using GameDataEditor;
using TMPro;
using UnityEngine;

/// <summary>
/// The loading screen of LoadingScene: a black screen, or a hint panel with one loading hint in
/// the current language. A LoadingScreen beside the view, when there is one, shows the progress.
/// </summary>
public class LoadingUIView : LoadingUIViewBase
{
    public GameObject BlackScreen;
    public GameObject HintPanel;
    public TextMeshProUGUI TextHint;

    private LoadingScreen _loadingScreen;

    protected void Awake()
    {
        _loadingScreen = GetComponent<LoadingScreen>();
    }

    public override void Bind()
    {
        base.Bind();
        this.BindProperty(LoadingUI.ProgressProperty, ProgressChanged);
    }

    private void ProgressChanged(float progress)
    {
        if (_loadingScreen != null && _loadingScreen.ProgressSlider != null)
        {
            _loadingScreen.ProgressSlider.value = progress;
        }
    }

    /// <summary>
    /// BlackScreen shows only the black screen; Hint shows the hint panel with a hint picked from
    /// the Game_LoadingMessage data.
    /// </summary>
    public void ShowLoading(LoadingType loadingType)
    {
        bool hint = loadingType == LoadingType.Hint;
        if (BlackScreen != null) BlackScreen.SetActive(!hint);
        if (HintPanel != null) HintPanel.SetActive(hint);
        if (hint && TextHint != null) TextHint.text = PickHint();
    }

    /// <summary>
    /// The hint's lines are the localized list "LocalList_" plus the hint's key; without that list
    /// the hint's own LoadingMessage text is used.
    /// </summary>
    private string PickHint()
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema("Game_LoadingMessage", out keys);
        if (keys == null || keys.Count == 0) return string.Empty;

        string key = keys[Random.Range(0, keys.Count)];
        if (AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_LocalizedTextListData>("LocalList_" + key) != null)
        {
            List<string> lines = ResourceManager.Instance.GetLocalizedTextList("LocalList_" + key);
            if (lines != null && lines.Count > 0) return string.Join("\n", lines);
        }

        GDEGame_LoadingMessageData data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_LoadingMessageData>(key);
        return data == null ? string.Empty : data.LoadingMessage;
    }
}
