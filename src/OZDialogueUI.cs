using System;
using System.Collections;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using TMPro;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's dialogue UI. A line is shown in the NPC box or the player box (name, text and the
/// portrait face and background that SetDialoguePortrait sets), a stage direction (text with
/// [em] tags, or no speaking actor) in the narration box; the continue button, the Continue
/// sequencer command and a registered finished-sequence handler go on to the next line.
/// Player choices are buttons "Response_N" under the response panel. When an event's conversation
/// closes, the event ends (ConversationEvent End, event data reset, status back).
/// </summary>
public class OZDialogueUI : AbstractDialogueUI
{
    #region UI objects
    public GameObject npcPanel;
    public TextMeshProUGUI npcName;
    public TextMeshProUGUI npcText;
    public Image npcPortraitBackground;
    public Image npcPortraitFace;

    public GameObject pcPanel;
    public TextMeshProUGUI pcName;
    public TextMeshProUGUI pcText;
    public Image pcPortraitBackground;
    public Image pcPortraitFace;

    public RectTransform narrationPanel;
    public TextMeshProUGUI narrationText;

    public GameObject responsePanel;
    public Button continueButton;
    public Image dialogueItem;
    #endregion

    /// <summary>How long a ShowDialogueItem image stays, as long as the command waits.</summary>
    public float dialogueItemSeconds = 4f;

    private readonly CompositeDisposable _subscriptions = new CompositeDisposable();
    private readonly List<GameObject> _responseButtons = new List<GameObject>();
    private Coroutine _dialogueItemCoroutine;

    #region Unity messages
    void Awake()
    {
        // Made as a saved layout would make them when the UI was added without one.
        npcPanel = npcPanel ?? Child("npcPanel").gameObject;
        npcName = npcName ?? Get<TextMeshProUGUI>("npcName");
        npcText = npcText ?? Get<TextMeshProUGUI>("npcText");
        npcPortraitBackground = npcPortraitBackground ?? Get<Image>("npcPortraitBackground");
        npcPortraitFace = npcPortraitFace ?? Get<Image>("npcPortraitFace");
        pcPanel = pcPanel ?? Child("pcPanel").gameObject;
        pcName = pcName ?? Get<TextMeshProUGUI>("pcName");
        pcText = pcText ?? Get<TextMeshProUGUI>("pcText");
        pcPortraitBackground = pcPortraitBackground ?? Get<Image>("pcPortraitBackground");
        pcPortraitFace = pcPortraitFace ?? Get<Image>("pcPortraitFace");
        narrationPanel = narrationPanel ?? Get<RectTransform>("narrationPanel");
        narrationText = narrationText ?? Get<TextMeshProUGUI>("narrationText");
        responsePanel = responsePanel ?? Child("responsePanel").gameObject;
        continueButton = continueButton ?? Get<Button>("continueButton");
        dialogueItem = dialogueItem ?? Get<Image>("dialogueItem");

        continueButton.onClick.AddListener(OnContinue);
        HideAll();
    }

    void Start()
    {
        _subscriptions.Add(uFrameKernel.EventAggregator.GetEvent<OnContinueDialogueCommand>().Subscribe(_ => OnContinue()));
        _subscriptions.Add(uFrameKernel.EventAggregator.GetEvent<MoveNarrationHeightCommand>().Subscribe(a => MoveNarrationHeight(a.height)));
        _subscriptions.Add(uFrameKernel.EventAggregator.GetEvent<ShowDialogueItemCommand>().Subscribe(a => ShowDialogueItem(a.dialogueItemName)));
    }

    void OnDestroy()
    {
        _subscriptions.Dispose();
    }
    #endregion

    #region AbstractDialogueUI
    public override void Open()
    {
        base.Open();
        HideAll();
    }

    public override void Close()
    {
        base.Close();
        HideAll();
        EndCurrentEvent();
    }

    public override void ShowSubtitle(Subtitle subtitle)
    {
        HideSubtitles();
        if (subtitle == null) return;
        string text = subtitle.formattedText != null ? subtitle.formattedText.text : string.Empty;
        if (IsNarration(subtitle))
        {
            narrationText.text = text;
            SetActive(true, narrationPanel, narrationText);
        }
        else if (subtitle.speakerInfo.IsPlayer)
        {
            pcName.text = subtitle.speakerInfo.Name;
            pcText.text = text;
            SetActive(true, pcPanel, pcName, pcText, pcPortraitBackground, pcPortraitFace);
        }
        else
        {
            npcName.text = subtitle.speakerInfo.Name;
            npcText.text = text;
            SetActive(true, npcPanel, npcName, npcText, npcPortraitBackground, npcPortraitFace);
        }
        continueButton.gameObject.SetActive(true);
    }

    public override void HideSubtitle(Subtitle subtitle)
    {
        HideSubtitles();
    }

    public override void ShowResponses(Subtitle subtitle, Response[] responses, float timeout)
    {
        HideResponses();
        responsePanel.SetActive(true);
        for (int i = 0; i < responses.Length; ++i)
        {
            Response response = responses[i];
            var go = new GameObject("Response_" + (i + 1));
            go.transform.SetParent(responsePanel.transform, false);
            var button = go.AddComponent<Button>();
            button.interactable = response.enabled;
            button.onClick.AddListener(() => OnClick(response));
            var label = new GameObject("Text");
            label.transform.SetParent(go.transform, false);
            label.AddComponent<TextMeshProUGUI>().text = response.formattedText.text;
            _responseButtons.Add(go);
        }
    }

    public override void HideResponses()
    {
        foreach (var go in _responseButtons) if (go != null) Destroy(go);
        _responseButtons.Clear();
        if (responsePanel != null) responsePanel.SetActive(false);
    }
    #endregion

    #region Game calls
    /// <summary>
    /// Added to a sequencer's FinishedSequenceHandler by RegisterFinishedSequenceHandler(): when the
    /// line's sequence ends the conversation goes on by itself, once.
    /// </summary>
    public void finishedSequenceHandler()
    {
        foreach (var sequencer in FindObjectsOfType<Sequencer>()) sequencer.FinishedSequenceHandler -= finishedSequenceHandler;
        if (isOpen) OnContinue();
    }

    public void SetPortraitFacePC(string faceName) { SetSprite(pcPortraitFace, faceName); }
    public void SetPortraitBackgroundPC(string bgName) { SetSprite(pcPortraitBackground, bgName); }
    public void SetPortraitFaceNPC(string faceName) { SetSprite(npcPortraitFace, faceName); }
    public void SetPortraitBackgroundNPC(string bgName) { SetSprite(npcPortraitBackground, bgName); }

    /// <summary>Moves the narration box to that height (its anchored y).</summary>
    public void MoveNarrationHeight(float height)
    {
        narrationPanel.anchoredPosition = new Vector2(narrationPanel.anchoredPosition.x, height);
    }

    /// <summary>Shows the item's image in the dialogue for dialogueItemSeconds.</summary>
    public void ShowDialogueItem(string itemName)
    {
        if (string.IsNullOrEmpty(itemName)) return;
        SetSprite(dialogueItem, itemName);
        dialogueItem.gameObject.SetActive(true);
        if (_dialogueItemCoroutine != null) StopCoroutine(_dialogueItemCoroutine);
        _dialogueItemCoroutine = StartCoroutine(HideDialogueItemLater());
    }
    #endregion

    #region Helpers
    /// <summary>
    /// The conversation of the current event has closed: ConversationEvent End with the event's type
    /// and info (its listeners still read the event's data), then the event data reset and, for an
    /// event that moved the game into Event status (all but tutorials), the status before it.
    /// </summary>
    void EndCurrentEvent()
    {
        var gameManager = uFrameKernel.Container.Resolve<GameManagerViewModel>("GameManager");
        if (gameManager == null || gameManager.EventManager == null || !gameManager.EventManager.IsOnEvent) return;
        OZEventInfo eventInfo = gameManager.EventManager.CurEventInfo;
        var events = uFrameKernel.EventAggregator;
        events.Publish(new ConversationEvent { State = ConversationEventState.End, EventType = eventInfo.EventType, EventInfo = eventInfo });
        events.Publish(new ResetEventDataCommand());
        if (eventInfo.EventType != OZEventType.Tutorial)
            events.Publish(new GameStatusChangeToPrevStatusCommand { PrevEventType = eventInfo.EventType });
    }

    IEnumerator HideDialogueItemLater()
    {
        yield return new WaitForSeconds(dialogueItemSeconds);
        dialogueItem.gameObject.SetActive(false);
        _dialogueItemCoroutine = null;
    }

    /// <summary>Stage directions: [em] tagged text, or a line with no actor (id 999 or unknown).</summary>
    static bool IsNarration(Subtitle subtitle)
    {
        var entry = subtitle.dialogueEntry;
        if (entry != null && entry.LocalizedDialogueText.Contains("[em")) return true;
        var speaker = subtitle.speakerInfo;
        return speaker == null || speaker.id == 999 || string.IsNullOrEmpty(speaker.nameInDatabase) || speaker.nameInDatabase == "Narration";
    }

    static void SetSprite(Image image, string spriteName)
    {
        if (image == null || string.IsNullOrEmpty(spriteName)) return;
        image.sprite = Resources.Load<Sprite>(spriteName);
    }

    void HideSubtitles()
    {
        SetActive(false, npcPanel, npcName, npcText, npcPortraitBackground, npcPortraitFace,
            pcPanel, pcName, pcText, pcPortraitBackground, pcPortraitFace, narrationPanel, narrationText, continueButton);
    }

    void HideAll()
    {
        HideSubtitles();
        HideResponses();
        if (dialogueItem != null) dialogueItem.gameObject.SetActive(false);
    }

    static void SetActive(bool active, params UnityEngine.Object[] objects)
    {
        foreach (var o in objects)
        {
            var go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (go != null) go.SetActive(active);
        }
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

    T Get<T>(string childName) where T : Component
    {
        GameObject go = Child(childName).gameObject;
        if (typeof(T) == typeof(RectTransform) && !(go.transform is RectTransform)) return go.AddComponent<T>();
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }
    #endregion
}
