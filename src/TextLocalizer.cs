/*
 * Fills a UI Text or TextMeshProUGUI on the same object with localized text and a text style from
 * ResourceManager, looked up by the configured keys. Awake picks the component and applies the
 * localization once. It then applies it again on every LanguageChangedEvent, and DisposeWith ties
 * that subscription to this component's lifetime.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using TMPro;
using uFrame.Kernel;

public class TextLocalizer : uFrameComponent
{
    #region fields & properties
    /// <summary>
    /// When set, the text key gets a "_Dorvivex" suffix, so "Title" becomes "Title_Dorvivex"; the
    /// style key never gets the suffix.
    /// </summary>
    public bool dependOnPublisher;
    public string localizedTextKey;
    public string localizedTextStyleKey;

    Text _textComp;
    TextMeshProUGUI _tmpComp;
    #endregion


    #region Main Methods
    void Awake()
    {
        _textComp = transform.GetComponent<Text>();

        // A legacy Text takes precedence, and TextMeshProUGUI is looked up only when no Text is
        // present.
        if (_textComp == null)
        {
            _tmpComp = transform.GetComponent<TextMeshProUGUI>();
        }

        LocalizeUI();

        this.OnEvent<LanguageChangedEvent>().Subscribe((LanguageChangedEvent _) =>
        {
            LocalizeUI();
        }).DisposeWith(this);
    }

    void LocalizeUI()
    {
        string key = localizedTextKey;

        if (dependOnPublisher) { key += "_Dorvivex"; }

        if (_textComp != null)
        {
            // The emptiness test uses the unsuffixed key, so an empty key skips the lookup even
            // when dependOnPublisher would add a suffix.
            if (!String.IsNullOrEmpty(localizedTextKey))
            {
                _textComp.text = ResourceManager.Instance.GetLocalizedText(key);
            }
            if (!String.IsNullOrEmpty(localizedTextStyleKey))
            {
                ResourceManager.Instance.SetTextStyleFromLocalization(_textComp, localizedTextStyleKey);
            }
        }
        else
        {
            if (!String.IsNullOrEmpty(localizedTextKey))
            {
                _tmpComp.text = ResourceManager.Instance.GetLocalizedText(key);
            }

            if (!String.IsNullOrEmpty(localizedTextStyleKey))
            {
                ResourceManager.Instance.SetTextStyleFromLocalization(_tmpComp, localizedTextStyleKey);
            }
        }
    }
    #endregion
}
