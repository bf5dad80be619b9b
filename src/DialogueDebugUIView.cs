/*
 * Shows and edits Dialogue System state for the current level, the phase, the player character,
 * one selected character and one selected quest. When the view becomes active it reads Lua
 * variables, actor fields and quest fields into its labels, toggles and entry panels. Each button,
 * toggle or input handler then changes one value and writes it back through DialogueLua or a Lua
 * call, and most handlers publish an event or command so other systems can react. The names of the
 * selected character and quest live only in the text of _textChar and _textQuest, and every
 * per-character and per-quest read or write uses those texts as keys. Enum stepping casts a value
 * to int and uses it as an index into Enum.GetNames, so it holds only while each enum's values
 * match their declaration positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class DialogueDebugUIView : DialogueDebugUIViewBase
{  
    [Inject("OZPlayer")]
    public OZPlayerViewModel ozPlayer;
    [Inject("GameManager")] 
    public GameManagerViewModel gameManager; 
    public Transform pnlLevel;
    public Transform pnlPhase;
    public Button btnLeftPhase;
    public Button btnRightPhase;
    public Transform pnlMChar;
    public Button btnLeftMChar;
    public Button btnRightMChar;
    public Transform pnlChar;
    public Button btnLeftChar;
    public Button btnRightChar;
    public Transform pnlStatus;
    public InputField inputStatus;
    public Transform pnlIsPlayer;
    public Toggle toggleIsPlayer;
    public Transform pnlIsLocked;
    public Toggle toggleIsLocked;
    public Transform pnlItemContainer;
    /// <summary>
    /// Index i of this array pairs with the i-th child of pnlItemContainer and the actor field
    /// Item_i. SetItem touches indexes 0 to 4, so both need at least five entries.
    /// </summary>
    public Toggle[] toggleItemContainer;
    Text _textLevel;
    Text _textPhase;
    Text _textMChar;
    Text _textChar;
    Text _textStatus;
    Text _textItem;
    public Transform pnlQuestInfo;
    public InputField inputQuest;
    public Button btnLeftQuestState;
    public Button btnRightQuestState;
    public Transform pnlQuestEntryContainer;
    /// <summary>
    /// Element i steps entry number i+1 of the selected quest, whose label is the child
    /// PnlEntry_{i+1}/TextQuestEntryState of pnlQuestEntryContainer.
    /// </summary>
    public LeftRightButton[] btnQuestEntryStateContainer;
    Text _textQuest;
    Text _textQuestState;
    /// <summary>
    /// On means unlocked: the handler writes the inverse of the toggle into each world group
    /// location's IsLocked field.
    /// </summary>
    public Toggle toggleIsWorldGroupUnLocked;


    /// <summary>
    /// Serializable so an array of these pairs can be filled in the Inspector; each pair holds one
    /// quest entry's left and right step buttons.
    /// </summary>
    [Serializable]
    public struct LeftRightButton
    {
        public Button btnLeft;
        public Button btnRight;
    }
    
    public override void Bind()
    {
        base.Bind();
        // You shouldn't have to change anything in this section!
        // You can define custom method implementations below
        this.BindButtonToHandler(btnLeftPhase, OnLeftPhaseBtnClick);
        this.BindButtonToHandler(btnRightPhase, OnRightPhaseBtnClick);
        this.BindButtonToHandler(btnLeftMChar, OnLeftMCharBtnClick);
        this.BindButtonToHandler(btnRightMChar, OnRightMCharBtnClick);
        this.BindButtonToHandler(btnLeftChar, OnLeftCharBtnClick);
        this.BindButtonToHandler(btnRightChar, OnRightCharBtnClick);

        inputStatus.onEndEdit.AddListener(OnInputStatusEndEdit);
        this.BindToggleToHandler(toggleIsPlayer, OnIsPlayerToggleClick);
        this.BindToggleToHandler(toggleIsLocked, OnIsLockedToggleClick);
        for (int i = 0; i < toggleItemContainer.Length; i++)
        {
            //Closure를 위한 index 변수이다. 
            var tmpIndex = i;
            this.BindToggleToHandler(toggleItemContainer[i], (value) => OnItemToggleClick(tmpIndex, value));   
        }

        this.BindButtonToHandler(btnLeftQuestState, OnLeftQuestStateBtnClick);
        this.BindButtonToHandler(btnRightQuestState, OnRightQuestStateBtnClick);
        // Both buttons of pair i capture the same copied index, which the handlers turn into entry
        // number i+1.
        for (int i = 0; i < btnQuestEntryStateContainer.Length; i++)
        {
            var tmpIndex = i;
            this.BindButtonToHandler(btnQuestEntryStateContainer[i].btnLeft, () => OnLeftQuestEntryStateBtnClick(tmpIndex));
            this.BindButtonToHandler(btnQuestEntryStateContainer[i].btnRight, () => OnRightQuestEntryStateBtnClick(tmpIndex));
        }
        // The quest selection changes only when editing ends, not on every keystroke.
        inputQuest.onEndEdit.AddListener(OnInputQuestEndEdit);

        this.BindToggleToHandler(toggleIsWorldGroupUnLocked, OnIsWorldGroupLockedToggleClick);

    }


    // Use this for initialization
    protected override void Initialize()
    {
        base.Initialize();
        // Labels are found by child name under each panel. If TextLevel, TextPhase, TextMChar,
        // TextChar, TextQuest or TextQuestState is renamed in the scene, Find returns null and the
        // GetComponent call on it throws.
        _textLevel = pnlLevel.Find("TextLevel").GetComponent<Text>();
        _textPhase = pnlPhase.Find("TextPhase").GetComponent<Text>();
        _textMChar = pnlMChar.Find("TextMChar").GetComponent<Text>();
        _textChar = pnlChar.Find("TextChar").GetComponent<Text>();
        
        _textQuest = pnlQuestInfo.Find("TextQuest").GetComponent<Text>();
        _textQuestState = pnlQuestInfo.Find("TextQuestState").GetComponent<Text>();
    }


    public override void IsActiveChanged(bool value)
    {
        base.IsActiveChanged(value);
        // The panel refreshes only on activation, so values changed elsewhere while it stays open
        // appear only after it is hidden and shown again.
        if(value)
        {
            SetDialogueDebugUIData();
        }
    }



    // You shouldn't have to change anything below this point.
    // You can define custom Handler method implementation here.
    void SetDialogueDebugUIData()
    {   
        // SetChar must run before SetStatus, SetIsPlayer, SetIsLocked and SetItem, because they
        // use the character name it writes into _textChar. SetQuestEntry uses whatever quest name
        // _textQuest already holds.
        SetLevel();
        SetPhase();
        SetMChar();
        SetChar();
        SetStatus();
        SetIsPlayer();
        SetIsLocked();
        SetItem();
        SetQuestEntry();
    }

    void SetLevel()
    {
        _textLevel.text = DialogueLua.GetVariable("CurLevelName").AsString;
    }
    void SetPhase()
    {
        _textPhase.text = DialogueLua.GetVariable("Phase").AsString;
    }
    void SetMChar()
    {
        // The Player actor's CharacterType field holds an enum name, which is the same string the
        // MChar buttons parse.
        _textMChar.text = DialogueLua.GetActorField("Player", "CharacterType").AsString;
    }
    void SetChar()
    {
        // Each activation resets the selection to Tinwoodman, the only member of
        // DebugableOZCharacter.
        _textChar.text = OZFellowName.Tinwoodman.ToString(); 
    }
    void SetStatus()
    {
        // Status is stored as Status_<n>, and only the text after the first underscore is shown.
        // For example, Status_3 shows 3, and OnInputStatusEndEdit rebuilds the full name from the
        // number.
        inputStatus.text = DialogueLua.GetActorField(_textChar.text, "Status").AsString.Split('_')[1];
    }
    void SetIsPlayer()
    {
        toggleIsPlayer.isOn = DialogueLua.GetActorField(_textChar.text, "IsPlayer").AsBool;
    }
    void SetIsLocked()
    {
        toggleIsLocked.isOn = DialogueLua.GetActorField(_textChar.text, "IsLocked").AsBool;   
    }

    void SetItem()
    {
        // There are five item slots, Item_0 to Item_4. A slot's panel is shown only if the actor
        // has that field assigned in the master database, and its toggle then shows the runtime
        // Lua value.
        for (int i = 0; i < 5; i ++)
        {
            var childObj = pnlItemContainer.GetChild(i);
            if(DialogueManager.MasterDatabase.GetActor(_textChar.text).IsFieldAssigned(string.Format("{0}{1}", "Item_", i)))
            {
                childObj.gameObject.SetActive(true);
                toggleItemContainer[i].isOn = DialogueLua.GetActorField(_textChar.text, string.Format("{0}{1}", "Item_", i)).AsBool;
            }
            else
            {
                childObj.gameObject.SetActive(false);
            }
        }
    }
    
    void SetQuestEntry()
    {
        // Quest fields number entries from 1 but children are numbered from 0, hence GetChild(i -
        // 1). Entries beyond the fifth are not shown.
        var entryCount = QuestLog.GetQuestEntryCount(_textQuest.text);
        for (int i = 1; i <= 5; i++)
        {
            var childObj = pnlQuestEntryContainer.GetChild(i - 1);
            if(i <= entryCount)
            {
                childObj.gameObject.SetActive(true);
                childObj.Find("TextQuestEntryState").GetComponent<Text>().text = DialogueLua.GetQuestField(_textQuest.text, "Entry_" + i + "_State").AsString;
            }
            else
            {
                childObj.gameObject.SetActive(false);
            }
        }
    }
    #region HandlerMethods for Custom Inputs

    void OnLeftPhaseBtnClick()
    {
        // Phase cycles from 0 to 5 with wraparound: left from 0 gives 5, and right from 5 gives 0.
        // The label text is parsed, so it must hold an integer.
        var phase =  int.Parse(_textPhase.text);
        phase--;
        if(phase < 0)
        {
            phase = 5;
        }
        _textPhase.text = phase.ToString();      
        // Phase is written back as a string, and IsPhaseChanged is raised before the event goes
        // out.
        DialogueLua.SetVariable("Phase", _textPhase.text);  
        DialogueLua.SetVariable("IsPhaseChanged", true);  

        Publish(new EventConditionDataChangedFromDebugEvent());
    }
    void OnRightPhaseBtnClick()
    {
        var phase =  int.Parse(_textPhase.text);
        phase++;
        if (phase > 5)
        {
            phase = 0;
        }
        _textPhase.text = phase.ToString();  
        DialogueLua.SetVariable("Phase", _textPhase.text);   
        DialogueLua.SetVariable("IsPhaseChanged", true);  

         Publish(new EventConditionDataChangedFromDebugEvent());
    }
    void OnLeftMCharBtnClick()
    {
        // Index 0 of OZFellowName is skipped in both directions. Stepping left to 0 or below wraps
        // to the last name, and stepping right past the end wraps to 1. With four names, left from
        // 1 gives 3 and right from 3 gives 1.
        var curCharInt = (int)MMTools.ConvertStringToEnum<OZFellowName>(_textMChar.text);
        curCharInt--;
        if(curCharInt <= 0)
        {
            curCharInt =  Enum.GetNames(typeof(OZFellowName)).Length - 1;
        }
        _textMChar.text = Enum.GetNames(typeof(OZFellowName))[curCharInt];
        
        DialogueLua.SetActorField("Player", "CharacterType", _textMChar.text);
        // The new type goes into the Lua actor field and also out through
        // SetPlayerCharacterTypeCommand.
        var command = new SetPlayerCharacterTypeCommand();
        command.CharacterType = MMTools.ConvertStringToEnum<OZFellowName>(_textMChar.text);
        Publish(command);
    }
    void OnRightMCharBtnClick()
    {
        var curCharInt = (int)MMTools.ConvertStringToEnum<OZFellowName>(_textMChar.text);
        curCharInt++;
        if(curCharInt >= Enum.GetNames(typeof(OZFellowName)).Length)
        {
            curCharInt = 1;
        }
        _textMChar.text = Enum.GetNames(typeof(OZFellowName))[curCharInt];

        DialogueLua.SetActorField("Player", "CharacterType", _textMChar.text);
        var command = new SetPlayerCharacterTypeCommand();
        command.CharacterType = MMTools.ConvertStringToEnum<OZFellowName>(_textMChar.text);
        Publish(command);
    }
    void OnLeftCharBtnClick()
    {
        Debug.Log("OnLeftCharBtnClick");
        // DebugableOZCharacter has a single member, so stepping either way wraps back to index 0,
        // Tinwoodman. The calls below then reload that character's status, items and flags.
        var curCharInt = (int)MMTools.ConvertStringToEnum<DebugableOZCharacter>(_textChar.text);
        curCharInt--;
        if(curCharInt < 0)
        {
            curCharInt = Enum.GetNames(typeof(DebugableOZCharacter)).Length - 1;
        }
        _textChar.text = Enum.GetNames(typeof(DebugableOZCharacter))[curCharInt];
        Debug.Log("_textChar.text : " + _textChar.text);

        SetStatus();
        SetItem();
        SetIsPlayer();
        SetIsLocked();
    }
    void OnRightCharBtnClick()
    {
        Debug.Log("OnRightCharBtnClick");
        var curCharInt = (int)MMTools.ConvertStringToEnum<DebugableOZCharacter>(_textChar.text);
        curCharInt++;
        if(curCharInt >= Enum.GetNames(typeof(DebugableOZCharacter)).Length)
        {
            curCharInt = 0;
        }
        _textChar.text = Enum.GetNames(typeof(DebugableOZCharacter))[curCharInt];
        Debug.Log("_textChar.text : " + _textChar.text);

        SetStatus();
        SetItem();
        SetIsPlayer();
        SetIsLocked();
    }
    void OnInputStatusEndEdit(string statusNum)
    {
        Debug.Log("OnInputStatusEndEdit:" + statusNum);
        // The typed number is clamped to the ObjectStatus index range. With four names, 7 becomes
        // 3 and -2 becomes 0.
        var lastIndex = Enum.GetNames(typeof(ObjectStatus)).Length - 1;
        var statusInt = int.Parse(statusNum);

        //bounding value
        if(statusInt > lastIndex)
        {
            statusInt = lastIndex;
        }
        else if(statusInt < 0)
        {
            statusInt = 0;
        }

        var statusName = "Status_" + statusInt;

        // Each argument is wrapped in double quotes to form a Lua call, for example return
        // SetObjStatus("Character", "Tinwoodman", "Status_2").
        string func = string.Format("return SetObjStatus({0}, {1}, {2})"
        , "\"" + MMObjectType.Character.ToString() + "\""
        , "\"" + _textChar.text + "\""
        , "\"" + statusName + "\"");

        Lua.Run(func);
        Publish(new EventConditionDataChangedFromDebugEvent());
    }
    void OnIsPlayerToggleClick(bool value)
    {
        toggleIsPlayer.isOn = value;
        // The bool is lowercased so it reads as a Lua literal, for example return
        // SetFellow("Tinwoodman", true).
        string func = string.Format("return SetFellow({0}, {1})"
        , "\"" + _textChar.text + "\""
        , value.ToString().ToLower());

        Lua.Run(func);
        Publish(new EventConditionDataChangedFromDebugEvent());
    }
    void OnIsLockedToggleClick(bool value)
    {
        toggleIsLocked.isOn = value;

        string func = string.Format("return SetCharacterLocked({0}, {1})",
        "\"" + _textChar.text + "\"",  value.ToString().ToLower());

        Lua.Run(func);

        Publish(new EventConditionDataChangedFromDebugEvent());
    }
    void OnItemToggleClick(int index, bool value)
    {
        toggleItemContainer[index].isOn = value;

        // The item index goes in unquoted as a number, for example SetEquip("Tinwoodman", 2,
        // false). The Item_ field is also written directly afterwards, and unlike the other
        // toggles no event is published.
        string func = string.Format("return SetEquip({0}, {1}, {2})",
        "\"" + _textChar.text + "\"", index,  value.ToString().ToLower());

        Lua.Run(func);
        DialogueLua.SetActorField(_textChar.text, "Item_" + index, value);
    }
    void OnInputQuestEndEdit(string input)
    {
        // The input is only the quest's suffix, so typing 3 selects Quest_3.
        _textQuest.text = "Quest_" + input;

        _textQuestState.text = DialogueLua.GetQuestField(_textQuest.text, "State").AsString; 

        // An active quest's state comes from its entries through RefreshQuestState. Its own step
        // buttons are disabled, so it can only change through its entry buttons.
        var isActive = string.Equals(_textQuestState.text, "active");
        btnLeftQuestState.interactable = !isActive;
        btnRightQuestState.interactable = !isActive;

        SetQuestEntry();
    }
    void OnLeftQuestStateBtnClick()
    {
        string questState = DialogueLua.GetQuestField(_textQuest.text, "State").AsString;

        // An empty or null state string ends the handler without changing or publishing anything.
        if(string.IsNullOrEmpty(questState))
            return;

        OZQuestInfo questInfo = null;
        
        // OZQuestState has two names, so stepping left or right always flips between unassigned
        // and success.
        var curQuestState = (int)MMTools.ConvertStringToEnum<OZQuestState>(questState);
        curQuestState--;
        if(curQuestState < 0)
        {
            curQuestState = Enum.GetNames(typeof(OZQuestState)).Length - 1;
        }
        _textQuestState.text = Enum.GetNames(typeof(OZQuestState))[curQuestState];

        DialogueLua.SetQuestField(_textQuest.text, "State", Enum.GetNames(typeof(OZQuestState))[curQuestState]);


        // Setting success pushes success into every entry and sends a new OZQuestInfo. Setting
        // unassigned resets every entry and sends null. Labels and fields are updated before the
        // command is published.
        if(string.Equals(_textQuestState.text, "success"))   
        {
            for (int i = 1; i <= QuestLog.GetQuestEntryCount(_textQuest.text); i++)
            {
                SetEntryPanelText(i, OZQuestState.success.ToString());

                DialogueLua.SetQuestField(_textQuest.text, "Entry_"+ i + "_State", OZQuestState.success.ToString());
            }
            questInfo = new OZQuestInfo(_textQuest.text);
        }
        else if(string.Equals(_textQuestState.text, "unassigned"))
        {
            for (int i = 1; i <= QuestLog.GetQuestEntryCount(_textQuest.text); i++)
            {
                SetEntryPanelText(i, OZQuestState.unassigned.ToString());

                DialogueLua.SetQuestField(_textQuest.text, "Entry_" + i + "_State", OZQuestState.unassigned.ToString());
            }
            questInfo = null;
        }

        //quest state 변경을 알리고 이에 따라 BB를 변경한다. 
        var command = new RefreshAllEventDataCommand();
        command.QuestInfo = questInfo;
        Publish(command);
    }
    void OnRightQuestStateBtnClick()
    {
        Debug.Log("OnRightQuestStateBtnClick");

        string questState = DialogueLua.GetQuestField(_textQuest.text, "State").AsString;

        if(string.IsNullOrEmpty(questState))
            return;

        OZQuestInfo questInfo = null;

        // This mirrors the left handler: with two states, right from success wraps to unassigned
        // at index 0.
        var curQuestState = (int)MMTools.ConvertStringToEnum<OZQuestState>(questState);
        curQuestState++;
        if(curQuestState >= Enum.GetNames(typeof(OZQuestState)).Length)
        {
            curQuestState = 0;
        }
        _textQuestState.text = Enum.GetNames(typeof(OZQuestState))[curQuestState];

        DialogueLua.SetQuestField(_textQuest.text, "State", Enum.GetNames(typeof(OZQuestState))[curQuestState]);

        if(string.Equals(_textQuestState.text, "success"))   
        {
            for (int i = 1; i <= QuestLog.GetQuestEntryCount(_textQuest.text); i++)
            {
                SetEntryPanelText(i, OZQuestState.success.ToString());

                DialogueLua.SetQuestField(_textQuest.text, "Entry_"+ i + "_State", OZQuestState.success.ToString());
            }

            questInfo = new OZQuestInfo(_textQuest.text);
        }
        else if(string.Equals(_textQuestState.text, "unassigned"))
        {
            for (int i = 1; i <= QuestLog.GetQuestEntryCount(_textQuest.text); i++)
            {
                SetEntryPanelText(i, OZQuestState.unassigned.ToString());

                DialogueLua.SetQuestField(_textQuest.text, "Entry_" + i + "_State", OZQuestState.unassigned.ToString());
            }
            
            questInfo = null;
        }

        Debug.Log("TextQuest : " + _textQuest.text);

        //quest state 변경을 알리고 이에 따라 BB를 변경한다. 
        var command = new RefreshAllEventDataCommand();
        command.QuestInfo = questInfo;

        Publish(command);
    }
    void OnLeftQuestEntryStateBtnClick(int index)
    {
        Debug.Log("OnLeftQuestEntryStateBtn : " + index);

        // index starts at 0, while quest fields and panels number entries from 1, so pair 0 edits
        // Entry_1_State and PnlEntry_1.
        var questState = DialogueLua.GetQuestField(_textQuest.text, "Entry_" + (index + 1) + "_State").AsString;
        
        var curQuestState = (int)MMTools.ConvertStringToEnum<OZQuestState>(questState);
        curQuestState--;
        if(curQuestState < 0)
        {
            curQuestState = Enum.GetNames(typeof(OZQuestState)).Length - 1;
        }
        pnlQuestEntryContainer.Find("PnlEntry_" + (index + 1) + "/TextQuestEntryState").GetComponent<Text>().text = Enum.GetNames(typeof(OZQuestState))[curQuestState];

        DialogueLua.SetQuestField(_textQuest.text, "Entry_" + (index + 1) + "_State", Enum.GetNames(typeof(OZQuestState))[curQuestState]);

        // After an entry changes, the whole quest state is recomputed from all entries. The
        // command then sends null only if the recomputed state is unassigned.
        RefreshQuestState();

        Debug.Log("TextQuest : " + _textQuest.text);

        //quest state 변경을 알리고 이에 따라 BB를 변경한다. 
        var command = new RefreshAllEventDataCommand();
        command.QuestInfo = string.Equals(_textQuestState.text, "unassigned") ? null : new OZQuestInfo(_textQuest.text);
        Publish(command);
    }
    void OnRightQuestEntryStateBtnClick(int index)
    {
        Debug.Log("OnRightQuestEntryStateBtn : " + index);

        var questState = DialogueLua.GetQuestField(_textQuest.text, "Entry_" + (index + 1) + "_State").AsString;
        
        var curQuestState = (int)MMTools.ConvertStringToEnum<OZQuestState>(questState);
        curQuestState++;
        if(curQuestState >= Enum.GetNames(typeof(OZQuestState)).Length)
        {
            curQuestState = 0;
        }
        pnlQuestEntryContainer.Find("PnlEntry_" + (index + 1) + "/TextQuestEntryState").GetComponent<Text>().text = Enum.GetNames(typeof(OZQuestState))[curQuestState];

        DialogueLua.SetQuestField(_textQuest.text, "Entry_" + (index + 1) + "_State", Enum.GetNames(typeof(OZQuestState))[curQuestState]);

        RefreshQuestState();

        Debug.Log("TextQuest : " + _textQuest.text);

        //quest state 변경을 알리고 이에 따라 BB를 변경한다. 
        var command = new RefreshAllEventDataCommand();
        command.QuestInfo = string.Equals(_textQuestState.text, "unassigned") ? null : new OZQuestInfo(_textQuest.text);
        Publish(command);
    }
    /// <summary>
    /// Counts the entries in success. None gives unassigned, all gives success, and anything in
    /// between gives active and disables the quest-state buttons. For example, three entries with
    /// two successes give active. A quest with no entries counts zero and becomes unassigned, since
    /// that check comes first.
    /// </summary>
    void RefreshQuestState()
    {
        var count = 0;
        for (int i = 1; i <= QuestLog.GetQuestEntryCount(_textQuest.text); i++)
        {
            if(string.Equals(DialogueLua.GetQuestField(_textQuest.text, "Entry_" + i + "_State").AsString, OZQuestState.success.ToString()))
            {
                count ++;
            }
        }

        if(count == 0)
        {
            _textQuestState.text = OZQuestState.unassigned.ToString();
            DialogueLua.SetQuestField(_textQuest.text, "State", OZQuestState.unassigned.ToString());
            btnLeftQuestState.interactable = true;
            btnRightQuestState.interactable = true;
        }
        else if(count == QuestLog.GetQuestEntryCount(_textQuest.text))
        {
            _textQuestState.text = OZQuestState.success.ToString();
            DialogueLua.SetQuestField(_textQuest.text, "State", OZQuestState.success.ToString());
            btnLeftQuestState.interactable = true;
            btnRightQuestState.interactable = true;
        }
        else
        {
            _textQuestState.text = "active";
            DialogueLua.SetQuestField(_textQuest.text, "State", "active");
            btnLeftQuestState.interactable = false;
            btnRightQuestState.interactable = false;
        }
    }
    void OnIsWorldGroupLockedToggleClick(bool value)
    {
        Debug.Log("OnIsWorldGroupLockedToggleClick");
        // Every location in the master database whose name contains WorldGroup gets IsLocked set
        // to the inverse of the toggle. No event is published afterwards.
        List<Location> worldGroupLocation = DialogueManager.MasterDatabase.locations.FindAll(location => location.Name.Contains("WorldGroup"));
        for(var i =0; i < worldGroupLocation.Count; i++)
        {
            Debug.Log("location : " + worldGroupLocation[i].Name);
            DialogueLua.SetLocationField(worldGroupLocation[i].Name, "IsLocked", !value);
        }
    }
    private void SetEntryPanelText(int entryNum, string state)
    {
        // A missing panel is skipped, so the field loop in the quest-state handlers still writes
        // every entry even when there are more entries than panels.
        var entryText = pnlQuestEntryContainer.Find("PnlEntry_" + entryNum + "/TextQuestEntryState");
        if (entryText != null)
        {
            entryText.GetComponent<Text>().text = state;
        }
    }
    #endregion

    /* DebugableOZCharacter is not equal OZFellowName because of case and player character*/
    private enum DebugableOZCharacter
    {
        /// <summary>
        /// Names here are used directly as actor keys in DialogueLua and the master database, so
        /// each must match an actor name.
        /// </summary>
        Tinwoodman
    }
    /// <summary>
    /// Member order sets the stepping order for quest and entry states, and the int values index
    /// into GetNames.
    /// </summary>
    public enum OZQuestState
    {
        unassigned,
        success
    }
}
