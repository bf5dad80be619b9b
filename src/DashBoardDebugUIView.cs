/*
 * Debug dashboard showing a snapshot of game state each time it is turned on. Initialize resolves
 * a Text child under each panel assigned in the Inspector. On activation it reads the level name
 * and phase from Dialogue System Lua variables, the game status from the injected GameManager, and
 * the current quest, its entry states and conversation details from the quest manager and
 * DialogueManager. Values are not refreshed while the dashboard stays open.
 */
using PixelCrushers.DialogueSystem;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;

public class DashBoardDebugUIView : DashBoardDebugUIViewBase
{
    #region Proeprties
    /// <summary>
    /// Filled by the uFrame container using the registered instance names "GameManager" and
    /// "OZPlayer".
    /// </summary>
    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    [Inject("OZPlayer")]
    public OZPlayerViewModel player;

    /// <summary>
    /// Each panel is assigned in the Inspector and must contain the Text child named in Initialize.
    /// </summary>
    public Transform pnlLevel;
    public Transform pnlPhase;
    public Transform pnlGameState;
    public Transform pnlPlayerState;

    private Text _textLevel;
    private Text _textPhase;
    private Text _textGameState;
    private Text _textPlayerState;

    public Transform pnlQuestInfo;
    public Transform pnlQuestEntryContainer;
    public Transform pnlConversationTitle;
    public Transform pnlDialogueID;
    public Transform pnlQuestType;
    public Transform pnlStoneSize;
    public Transform pnlStoneNum;
    public Transform pnlCompletedStoneCount;

    private Text _textQuest;
    private Text _textQuestState;
    private Text _textConversationTitle;
    private Text _textDialogueID;
    private Text _textQuestType;
    private Text _textStoneSize;
    private Text _textStoneNum;
    private Text _textCompletedStoneCount;
    #endregion

    #region Overrides
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
    }

    protected override void Initialize()
    {
        base.Initialize();

        // UI
        _textLevel = pnlLevel.Find("TextLevel").GetComponent<Text>();
        // Each lookup needs a child with the exact name; otherwise Find returns null and
        // GetComponent throws.
        _textPhase = pnlPhase.Find("TextPhase").GetComponent<Text>();
        _textGameState = pnlGameState.Find("TextGameState").GetComponent<Text>();
        _textPlayerState = pnlPlayerState.Find("TextPlayerState").GetComponent<Text>();
        _textQuest = pnlQuestInfo.Find("TextQuest").GetComponent<Text>();
        _textQuestState = pnlQuestInfo.Find("TextQuestState").GetComponent<Text>();
        _textConversationTitle = pnlConversationTitle.Find("TextConversationTitle").GetComponent<Text>();
        _textDialogueID = pnlDialogueID.Find("TextDialogueID").GetComponent<Text>();
        _textQuestType = pnlQuestType.Find("TextQuestType").GetComponent<Text>();
        _textStoneSize = pnlStoneSize.Find("TextStoneSize").GetComponent<Text>();
        _textStoneNum = pnlStoneNum.Find("TextStoneNum").GetComponent<Text>();
        _textCompletedStoneCount = pnlCompletedStoneCount.Find("TextCompletedStoneCount").GetComponent<Text>();
    }

    #region GameState OnOff
    public override void IsActiveChanged(bool value)
    {
        base.IsActiveChanged(value);

        // Refreshes only on turning on, so the view is a snapshot until shown again.
        if (value)
        {
            SetupDashBoardDebugUIData();
        }
    }
    #endregion
    #endregion
    #region Private
    private void SetupDashBoardDebugUIData()
    {
        
        SetLevelName();
        SetPhase();
        SetGameState();
        SetPlayerState();
        // Must run before SetQuestInfo's labels are read together; it also fills the entry rows,
        // which read the quest name written here.
        SetCurrentGameQuest();
        SetQuestInfo();
    }

    private void SetLevelName()
    {
        // Reads Lua variables as strings; AsString gives the Lua value converted to text.
        _textLevel.text = DialogueLua.GetVariable("CurLevelName").AsString;
    }

    private void SetPhase()
    {
        _textPhase.text = DialogueLua.GetVariable("Phase").AsString;
    }

    private void SetGameState()
    {
        _textGameState.text = gameManager.GameStatus.ToString();
    }

    private void SetPlayerState()
    {
    }

    private void SetCurrentGameQuest()
    {
        Debug.Log("SetCurrentGameQuest");
        if (gameManager.EventManager.QuestManager.IsOnQuest)
        {
            _textQuest.text = gameManager.EventManager.QuestManager.CurQuestInfo.MainName; 
            // The displayed quest name doubles as the Lua quest key for its State field.
            _textQuestState.text = DialogueLua.GetQuestField(_textQuest.text, "State").AsString;
        }
        else
        {
            // Clearing the name makes SetQuestEntry take its hide-all branch.
            _textQuest.text = null;
            _textQuestState.text = null;
        }

       
        SetQuestEntry();
    }

    private void SetQuestEntry()
    {
        Debug.Log("SetQuestEntry : " +_textQuest.text);
        if (string.IsNullOrEmpty(_textQuest.text))
        {
            // Rows 1 to 5 map to container children 0 to 4, so the container needs at least five
            // children.
            for (int i = 1; i <= 5; i++)
            {
                Transform li = pnlQuestEntryContainer.GetChild(i-1);
                li.gameObject.SetActive(false);
            }
        }
        else
        {
            // E.g. with 3 entries, children 0 to 2 show Entry_1_State to Entry_3_State and
            // children 3 and 4 are hidden; entries past five are never shown.
            int limit = QuestLog.GetQuestEntryCount(_textQuest.text);
            for (int i = 1; i <= 5; i++)
            {
                Transform li = pnlQuestEntryContainer.GetChild(i - 1);
                if (i <= limit)
                {
                    li.gameObject.SetActive(true);
                    Text textEntryState = li.Find("TextQuestEntryState").GetComponent<Text>();
                    string state = DialogueLua.GetQuestField(_textQuest.text, "Entry_" + i + "_State").AsString;
                    textEntryState.text = state;
                }
                else
                {
                    li.gameObject.SetActive(false);
                }
            }
        }
    }

    private void SetQuestInfo()
    {
        var questInfo = gameManager.EventManager.QuestManager.CurQuestInfo;

        // Conversation title and ID come from the current subtitle, and only while the game is in
        // Event status.
        _textConversationTitle.text = gameManager.GameStatus != GameStatus.Event ? string.Empty
                                        : DialogueManager.MasterDatabase.GetConversation(DialogueManager.CurrentConversationState.subtitle.dialogueEntry.conversationID).Title;
        _textDialogueID.text = gameManager.GameStatus != GameStatus.Event ? string.Empty
                                       : DialogueManager.CurrentConversationState.subtitle.dialogueEntry.id.ToString();
        // With no current quest, each quest label is set to an empty string.
        _textQuestType.text = questInfo == null ? string.Empty : questInfo.QuestType.ToString();
        _textStoneSize.text = questInfo == null ? string.Empty : questInfo.EntrySize.ToString();
        _textCompletedStoneCount.text = questInfo == null ? string.Empty : questInfo.CompletedEntryCount.ToString(); 
        _textStoneNum.text = questInfo == null ? string.Empty : questInfo.QuestSerial.entryNum.ToString();
        // This line sets the dialogue ID label last: the current entry ID whenever a conversation
        // state exists, whatever the game status.
        _textDialogueID.text = DialogueManager.CurrentConversationState != null ? DialogueManager.CurrentConversationState.subtitle.dialogueEntry.id.ToString() : string.Empty;
    }
    #endregion
}
