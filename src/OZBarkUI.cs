using UnityEngine;
using TMPro;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Gossip balloon over a character (its child "BarkUI"): shows a bark's text for the subtitle
/// time of the dialogue manager, and only while the panel is allowed (normal game status).
/// </summary>
public class OZBarkUI : AbstractBarkUI
{
    public GameObject barkPanel;
    public TextMeshProUGUI barkText;

    private bool _panelEnabled = true;
    private float _hideTime;
    private bool _isPlaying;

    public override bool IsPlaying { get { return _isPlaying; } }

    void Awake()
    {
        // Made as a saved layout would make them when the balloon was added without one.
        if (barkPanel == null) barkPanel = Child("barkPanel").gameObject;
        if (barkText == null)
        {
            GameObject go = Child("barkText").gameObject;
            barkText = go.GetComponent<TextMeshProUGUI>();
            if (barkText == null) barkText = go.AddComponent<TextMeshProUGUI>();
        }
        Refresh();
    }

    Transform Child(string childName)
    {
        Transform child = transform.Find(childName);
        if (child == null)
        {
            child = new GameObject(childName).transform;
            child.SetParent(transform, false);
        }
        return child;
    }

    public override void Bark(Subtitle subtitle)
    {
        if (subtitle == null || subtitle.formattedText == null) return;
        barkText.text = subtitle.formattedText.text;
        var settings = DialogueManager.Instance != null ? DialogueManager.Instance.displaySettings.subtitleSettings : new SubtitleSettings();
        _hideTime = Time.time + Mathf.Max(settings.minSubtitleSeconds, barkText.text.Length / Mathf.Max(1f, settings.subtitleCharsPerSecond));
        _isPlaying = true;
        Refresh();
    }

    /// <summary>
    /// Shows (normal status) or hides (event status) the balloon; a bark still times out hidden.
    /// </summary>
    public void SetPanel(bool active)
    {
        _panelEnabled = active;
        Refresh();
    }

    void Update()
    {
        if (_isPlaying && Time.time >= _hideTime)
        {
            _isPlaying = false;
            barkText.text = string.Empty;
            Refresh();
        }
    }

    void Refresh()
    {
        bool show = _panelEnabled && _isPlaying;
        if (barkPanel != null) barkPanel.SetActive(show);
        if (barkText != null) barkText.gameObject.SetActive(show);
    }
}
