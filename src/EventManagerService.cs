/*
 * Connects Dialogue System conversations to the game's quest, tutorial and direction managers.
 * OnEnable registers the public condition and setup methods as Lua functions under their own
 * names, and OnDisable removes the same fourteen names. Conversation conditions call the Check
 * methods, which read quest fields through DialogueLua. Conversation scripts call the Setup
 * methods, which advance the matching manager and publish a ConversationEvent marking the
 * dialogue's start or end. StartEventCommand starts an event directly, except entry 1 of a quest,
 * which first shows an OX trigger window and waits until its Ok or Cancel callback changes the
 * shared _triggerWindowState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using uFrame.ECS;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using Invert.uFrame.MVVM;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.UnityGUI;

public class EventManagerService : EventManagerServiceBase
{
    #region Members

    /// <summary>
    /// Every condition and setup method reaches the quest, tutorial and direction managers through
    /// this injected view model, so none of them can run before injection.
    /// </summary>
    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    [Inject("GalleryUI")]
    public GalleryUIViewModel galleryUI;

    /// <summary>
    /// Shared between the ShowTriggerWindow wait loop and the Ok and Cancel callbacks; the loop
    /// keeps yielding while this stays Show.
    /// </summary>
    OXWindowUIView.OXWindowState _triggerWindowState;
    #endregion

    #region Unity Messages

    void OnEnable()
    {
        // GetMethod(string) finds only public methods, so each method registered here must stay
        // public, keep its name and have no overload.
        Lua.RegisterFunction("CheckEventCondition", this, typeof(EventManagerService).GetMethod("CheckEventCondition"));
        Lua.RegisterFunction("CheckQuestEventCondition", this, typeof(EventManagerService).GetMethod("CheckQuestEventCondition"));
        Lua.RegisterFunction("CheckGossipEventCondition", this, typeof(EventManagerService).GetMethod("CheckGossipEventCondition"));
        Lua.RegisterFunction("CheckTutorialEventCondition", this, typeof(EventManagerService).GetMethod("CheckTutorialEventCondition"));
        Lua.RegisterFunction("CheckDirectionEventCondition", this, typeof(EventManagerService).GetMethod("CheckDirectionEventCondition"));

        Lua.RegisterFunction("SetupGalleryEventEnding", this, typeof(EventManagerService).GetMethod("SetupGalleryEventEnding"));
        Lua.RegisterFunction("SetupQuestEventStarting", this, typeof(EventManagerService).GetMethod("SetupQuestEventStarting"));
        Lua.RegisterFunction("SetupQuestEventEnding", this, typeof(EventManagerService).GetMethod("SetupQuestEventEnding"));
        Lua.RegisterFunction("SetupTutorialEventStarting", this, typeof(EventManagerService).GetMethod("SetupTutorialEventStarting"));
        Lua.RegisterFunction("SetupTutorialEventEnding", this, typeof(EventManagerService).GetMethod("SetupTutorialEventEnding"));
        Lua.RegisterFunction("SetupDirectionEventStarting", this, typeof(EventManagerService).GetMethod("SetupDirectionEventStarting"));
        Lua.RegisterFunction("SetupDirectionEventEnding", this, typeof(EventManagerService).GetMethod("SetupDirectionEventEnding"));

        Lua.RegisterFunction("CheckGalleryEventAvailable", this, typeof(EventManagerService).GetMethod("CheckGalleryEventAvailable"));
        Lua.RegisterFunction("SetObjStatus", this, typeof(EventManagerService).GetMethod("SetObjStatus"));
    }
    /// <summary>
    /// Must unregister exactly the names OnEnable registers; a name added there and not here stays
    /// registered after this component is disabled.
    /// </summary>
    void OnDisable()
    {
        Lua.UnregisterFunction("CheckEventCondition");
        Lua.UnregisterFunction("CheckQuestEventCondition");
        Lua.UnregisterFunction("CheckGossipEventCondition");
        Lua.UnregisterFunction("CheckTutorialEventCondition");
        Lua.UnregisterFunction("CheckDirectionEventCondition");

        Lua.UnregisterFunction("SetupGalleryEventEnding");
        Lua.UnregisterFunction("SetupQuestEventStarting");
        Lua.UnregisterFunction("SetupQuestEventEnding");
        Lua.UnregisterFunction("SetupTutorialEventStarting");
        Lua.UnregisterFunction("SetupTutorialEventEnding");
        Lua.UnregisterFunction("SetupDirectionEventStarting");
        Lua.UnregisterFunction("SetupDirectionEventEnding");

        Lua.UnregisterFunction("CheckGalleryEventAvailable");
        Lua.UnregisterFunction("SetObjStatus");
    }
    #endregion

    #region Events Implementation
    public override void Setup()
    {
        base.Setup();
        // DisposeWith ties each subscription to this service, so the handlers stop when the
        // service is disposed.
        this.OnEvent<StartEventCommand>().Subscribe(StartEventCommandHandler).DisposeWith(this);
        this.OnEvent<StartNPCGossipCommand>().Subscribe(a =>
        {
            StartNPCGossip(a.eventName, a.speaker, a.barkHistory);
        }).DisposeWith(this);
        this.OnEvent<StartPlayerGossipCommand>().Subscribe(a =>
        {
            StartPlayerGossip(a.eventName, a.speaker, a.listener, a.barkHistory);
        }).DisposeWith(this);
    }

    protected override IEnumerator Start()
    {
        yield return this.StartCoroutine(base.Start());
        // Set only after the base Start coroutine has finished.
        DialogueManager.AllowLuaExceptions = true;
    }
    public override void FindValidEventCommandHandler(FindValidEventCommand data)
    {
        base.FindValidEventCommandHandler(data);
        var splitEvent = data.AvailableEventList.Split(',');
        // The gallery trigger is the second '/'-separated part of the first list entry, so that
        // entry must contain a '/', and the same trigger is used for every gallery entry in the
        // list.
        var galleryTriggerName = splitEvent[0].Split('/')[1];

        // Entries are tried in list order, and the first one that qualifies becomes
        // data.Sender.ValidEventInfo; if none qualifies, the value set by the base handler is left
        // unchanged.
        for (int i = 0; i < splitEvent.Length; ++i)
        {
            // Check gallery event available
            OZEventInfo eventInfo = new OZEventInfo(splitEvent[i]);
            // A gallery entry wins only while the trigger's gallery description is still locked;
            // otherwise it falls through, fails the type test below, and the loop moves on.
            if (eventInfo.EventType == OZEventType.Gallery)
                if (IsGalleryEventAvailable(galleryTriggerName))
                {
                    data.Sender.ValidEventInfo = eventInfo;
                    break;
                }
            // Check Event Running Condition
            if (eventInfo.EventType == OZEventType.Quest || eventInfo.EventType == OZEventType.Direction || eventInfo.EventType == OZEventType.Tutorial
                || eventInfo.EventType == OZEventType.GossipTouch || eventInfo.EventType == OZEventType.GossipTouchPlayer)
            {
                // Builds a model of the conversation named by the entry; if the conversation has
                // no entry it can start with, the next name in the list is tried.
                ConversationModel convModel = new ConversationModel(DialogueManager.MasterDatabase, splitEvent[i], null, null, true, null, -1, true);
                if (!convModel.HasValidEntry) continue;

                #region EventInfo
                data.Sender.ValidEventInfo = eventInfo;
                // A quest's QuestInfo comes from the title of the first destination entry of the
                // first player response, or else of the first NPC response; with neither, it is
                // left unset.
                if (data.Sender.ValidEventInfo.EventType == OZEventType.Quest)
                {
                    if (convModel.FirstState.pcResponses.Length > 0)
                        data.Sender.ValidEventInfo.QuestInfo = new OZQuestInfo(convModel.FirstState.pcResponses[0].destinationEntry.Title);
                    else if (convModel.FirstState.npcResponses.Length > 0)
                        data.Sender.ValidEventInfo.QuestInfo = new OZQuestInfo(convModel.FirstState.npcResponses[0].destinationEntry.Title);
                }
                #endregion
                break;
            }
        }
    }

    /// <summary>
    /// A non-empty eventName takes precedence over arg.eventInfo; if neither is given, nothing
    /// happens.
    /// </summary>
    void StartEventCommandHandler(StartEventCommand arg)
    {
        OZEventInfo eventInfo = null;
        if (!string.IsNullOrEmpty(arg.eventName))
            eventInfo = new OZEventInfo(arg.eventName);
        else if (arg.eventInfo != null)
            eventInfo = arg.eventInfo;

        if (eventInfo == null)
            return;

        if (eventInfo.EventType == OZEventType.Quest)
        {
            // Only entry 1 of a quest, for example a serial parsed from "Quest_3_1", opens the
            // trigger window; later entries and every other event type start at once.
            if (eventInfo.QuestInfo.QuestSerial.entryNum == 1)
            {
                StartCoroutine(ShowTriggerWindow(eventInfo));
                return;
            }
        }

        StartEvent(eventInfo);
    }

    /// <summary>
    /// Publishes LoadAdCommand, then the OX window with header "# " plus the quest's localized
    /// EventName and footer TriggerDescription. It then yields one frame at a time until a callback
    /// moves the state away from Show.
    /// </summary>
    IEnumerator ShowTriggerWindow(OZEventInfo eventInfo)
    {
        _triggerWindowState = OXWindowUIView.OXWindowState.Show;
        Publish(new LoadAdCommand());

        ShowOXWindowQuestCommand showCommand = new ShowOXWindowQuestCommand();
        showCommand.Header = "# " + DialogueLua.GetLocalizedQuestField(eventInfo.QuestInfo.MainName, "EventName").AsString;
        showCommand.Footer = DialogueLua.GetLocalizedQuestField(eventInfo.QuestInfo.MainName, "TriggerDescription").AsString;
        showCommand.OkCallback = () => OnTriggerWindowOk(eventInfo);
        showCommand.CancelCallback = () => StartCoroutine(OnTriggerWindowCancelCoroutine(eventInfo));
        Publish(showCommand);
        _triggerWindowState = OXWindowUIView.OXWindowState.Show;
        do
        {
            yield return null;

        } while (_triggerWindowState == OXWindowUIView.OXWindowState.Show);
    }
    /// <summary>
    /// Both branches set the state to Ok, which ends the ShowTriggerWindow loop on its next frame,
    /// and then start the event.
    /// </summary>
    void OnTriggerWindowOk(OZEventInfo eventInfo)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Action action = () =>
            {
                _triggerWindowState = OXWindowUIView.OXWindowState.Ok;
                StartEvent(eventInfo);
            };
            action();
        }
        else
        {
            _triggerWindowState = OXWindowUIView.OXWindowState.Ok;
            StartEvent(eventInfo);
        }
    }

    /// <summary>
    /// Setting Cancel first ends the wait loop. If a Position_QuestCancel object named
    /// "QuestCancel_" plus the quest's main name exists (for example "QuestCancel_Quest_3"), the
    /// player is returned there before QuestCancelSelectedEvent is published with the event's
    /// trigger.
    /// </summary>
    IEnumerator OnTriggerWindowCancelCoroutine(OZEventInfo eventInfo)
    {
        _triggerWindowState = OXWindowUIView.OXWindowState.Cancel;

        string cancelPosName = "QuestCancel_" + eventInfo.QuestInfo.MainName;
        GameObject goCancelPos = MMTools.GetObject(MMObjectType.Position_QuestCancel, cancelPosName);
        if (goCancelPos != null)
            yield return StartCoroutine(MMHelper.ReturnPlayerToPos(goCancelPos.transform));

        QuestCancelSelectedEvent evt = new QuestCancelSelectedEvent();
        evt.Trigger = eventInfo.Trigger;
        Publish(evt);
    }

    /// <summary>
    /// With a quest in progress, only an entry of that same quest number passes: the quest State
    /// must be "active", the target entry's state "unassigned", and CheckPrecedingQuestEvent must
    /// agree. With no quest in progress, only entry 1 can pass, and only while "Quest_N" is
    /// "unassigned". For example, "Quest_5_1" reads the State of Quest_5.
    /// </summary>
    public bool CheckQuestEventCondition(string questName)
    {
        OZEventSerial eventSerial = new OZEventSerial(questName);
        if(gameManager.EventManager.QuestManager.IsOnQuest)
        {
            OZQuestInfo current = gameManager.EventManager.QuestManager.CurQuestInfo;
            if(current.QuestSerial.eventNum == eventSerial.eventNum)
            {
                var quest = DialogueLua.GetQuestField(current.MainName, "State");
                string curQuestState = quest.AsString;
                var entry = DialogueLua.GetQuestField(current.MainName, "Entry_" + eventSerial.entryNum + "_State");
                string nextQuestEntryState = entry.AsString;

                if (string.Equals(curQuestState, "active") && string.Equals(nextQuestEntryState, "unassigned"))
                    if (CheckPrecedingQuestEvent(eventSerial))
                        return true;
            }
        }
        else if(eventSerial.entryNum == 1)
        {
            string questMainName = "Quest_" + eventSerial.eventNum;
            var alternativeEvent = DialogueLua.GetItemField(questMainName, "AlternativeEvent");
            // A quest item with an AlternativeEvent field is blocked unless IsOriginalStory is
            // true or the first ending has been seen.
            if (alternativeEvent.HasReturnValue)
            {
                var isOriginalStory = DialogueLua.GetItemField(questMainName, "IsOriginalStory");
                if (!isOriginalStory.AsBool && !MMTools.DidSeeFirstEnding()) return false;
            }

            string nextQuestState = DialogueLua.GetQuestField(questMainName, "State").AsString;
            if (string.Equals(nextQuestState, "unassigned"))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Passes only while "Tutorial_N" is "unassigned"; the entry number in the name is ignored.
    /// </summary>
    public bool CheckTutorialEventCondition(string tutorialName)
    {
        OZEventSerial tutorialEventSerial = new OZEventSerial(tutorialName);
        var tutorial = DialogueLua.GetQuestField("Tutorial_" + tutorialEventSerial.eventNum, "State");
        string tutorialState = tutorial.AsString;

        if (string.Equals(tutorialState, "unassigned"))
            return true;

        return false;
    }

    /// <summary>
    /// Follows the same rules as CheckQuestEventCondition for "Direction_N" quests, without the
    /// alternative-event check; CurDirectionInfo is read even when no direction is running.
    /// </summary>
    public bool CheckDirectionEventCondition(string directionName)
    {
        OZEventSerial directionEventSerial = new OZEventSerial(directionName);
        OZDirectionInfo current = gameManager.EventManager.DirectionManager.CurDirectionInfo;
        if (gameManager.EventManager.DirectionManager.IsOnDirection)
        {
            if (current.DirectionSeirial.eventNum == directionEventSerial.eventNum)
            {
                var direction = DialogueLua.GetQuestField(current.MainName, "State");
                string curDirectionState = direction.AsString;
                var entry = DialogueLua.GetQuestField(current.MainName, "Entry_" + directionEventSerial.entryNum + "_State");
                string nextDirectionEntryState = entry.AsString;

                if (string.Equals(curDirectionState, "active") && string.Equals(nextDirectionEntryState, "unassigned"))
                    if (CheckPrecedingDirectionEvent(directionEventSerial))
                        return true;
            }
        }
        else if(directionEventSerial.entryNum == 1)
        {
            var direction = DialogueLua.GetQuestField("Direction_" + directionEventSerial.eventNum, "State");
            string nextDirectionState = direction.AsString;
            if (string.Equals(nextDirectionState, "unassigned"))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Linear quests need every entry before the target to be "success"; for target 3 this checks
    /// Entry_1_State and Entry_2_State, and target 1 always passes. Parallel quests apply that test
    /// only when the target is the last entry (entryNum equals EntrySize), so earlier entries can
    /// run in any order. Optional quests always pass, and any other type fails.
    /// </summary>
    bool CheckPrecedingQuestEvent(OZEventSerial questSerial)
    {
        OZQuestInfo questInfo = gameManager.EventManager.QuestManager.CurQuestInfo;
        if (questInfo.QuestType == OZQuestType.Linear)
        {
            for(int i = 1; i < questSerial.entryNum; ++i)
            {
                var quest = DialogueLua.GetQuestField(questInfo.MainName, "Entry_" + i + "_State");
                string questEntryState = quest.AsString;
                if (!string.Equals(questEntryState, "success"))
                    return false;
            }
        }
        else if (questInfo.QuestType == OZQuestType.Parallel)
        {
            if (questSerial.entryNum == questInfo.EntrySize)
            {
                for (int i = 1; i < questSerial.entryNum; ++i)
                {
                    var quest = DialogueLua.GetQuestField(questInfo.MainName, "Entry_" + i + "_State");
                    string questEntryState = quest.AsString;
                    if (!string.Equals(questEntryState, "success"))
                        return false;
                }
            }
        }
        else if (questInfo.QuestType == OZQuestType.Optional) { }
        else
            return false;
        return true;
    }

    /// <summary>
    /// Applies the same Linear, Parallel and Optional rules as CheckPrecedingQuestEvent to the
    /// current direction.
    /// </summary>
    bool CheckPrecedingDirectionEvent(OZEventSerial directionSerial)
    {
        OZDirectionInfo directionInfo = gameManager.EventManager.DirectionManager.CurDirectionInfo;
        if (directionInfo.DirectionType == OZDirectionType.Linear)
        {
            for (int i = 1; i < directionSerial.entryNum; ++i)
            {
                var direction = DialogueLua.GetQuestField(directionInfo.MainName, "Entry_" + i + "_State");
                string directionEntryState = direction.AsString;
                if (!string.Equals(directionEntryState, "success"))
                    return false;
            }
        }
        else if (directionInfo.DirectionType == OZDirectionType.Parallel)
        {
            if (directionSerial.entryNum == directionInfo.EntrySize)
            {
                for (int i = 1; i < directionSerial.entryNum; ++i)
                {
                    var direction = DialogueLua.GetQuestField(directionInfo.MainName, "Entry_" + i + "_State");
                    string directionEntryState = direction.AsString;
                    if (!string.Equals(directionEntryState, "success"))
                        return false;
                }
            }
        }
        else if (directionInfo.DirectionType == OZDirectionType.Optional) { }
        else
            return false;
        return true;
    }

    /// <summary>
    /// The serial is stored in CurEventInfo and the quest is set up before DialogueStart is
    /// published, so listeners see the new entry.
    /// </summary>
    public void SetupQuestEventStarting(string questName)
    {
        OZEventSerial questSerial = new OZEventSerial(questName);
        gameManager.EventManager.CurEventInfo.EventSerial = questSerial;
        gameManager.EventManager.QuestManager.ExecuteSetupQuest(questSerial);

        // Availability is checked against CurEventInfo.Trigger, while HandleCurrentGalleryEvent
        // reads the Lua variable CurEventTrigger.
        if (IsGalleryEventAvailable(gameManager.EventManager.CurEventInfo.Trigger))
            HandleCurrentGalleryEvent();

        ConversationEvent eventData = new ConversationEvent();
        eventData.State = ConversationEventState.DialogueStart;
        eventData.EventType = OZEventType.Quest;
        eventData.EventInfo = gameManager.EventManager.CurEventInfo;
        Publish(eventData);
    }

    /// <summary>
    /// The quest is completed first, so IsLastEntry is tested on the quest info left after
    /// completion. Event music is cleared only after the last entry; stone music is always cleared,
    /// and music is refreshed in both cases.
    /// </summary>
    public void SetupQuestEventEnding()
    {
        gameManager.EventManager.QuestManager.ExecuteCompleteQuest();
        if(gameManager.EventManager.QuestManager.CurQuestInfo.IsLastEntry())
        {
            DialogueManager.PlaySequence("ClearStoneMusic(); ClearEventMusic();");
            DialogueManager.PlaySequence("RefreshMusic()");
        }
        else
        {
            DialogueManager.PlaySequence("ClearStoneMusic();");
            DialogueManager.PlaySequence("RefreshMusic()");
        }
        
        ConversationEvent eventData = new ConversationEvent();
        eventData.State = ConversationEventState.DialogueEnd;
        eventData.EventType = OZEventType.Quest;
        eventData.EventInfo = gameManager.EventManager.CurEventInfo;
        Publish(eventData);
    }

    /// <summary>
    /// Records the tutorial serial, sets up the tutorial through TutorialManager, then publishes
    /// DialogueStart for the tutorial.
    /// </summary>
    public void SetupTutorialEventStarting(string tutorialName)
    {
        OZEventSerial tutorialSerial = new OZEventSerial(tutorialName);
        gameManager.EventManager.CurEventInfo.EventSerial = tutorialSerial;
        gameManager.EventManager.TutorialManager.ExecuteSetupTutorial(tutorialSerial);

        ConversationEvent eventData = new ConversationEvent();
        eventData.State = ConversationEventState.DialogueStart;
        eventData.EventType = OZEventType.Tutorial;
        eventData.EventInfo = gameManager.EventManager.CurEventInfo;
        Publish(eventData);
    }

    /// <summary>
    /// Completes the tutorial before publishing DialogueEnd, so listeners see the completed state.
    /// </summary>
    public void SetupTutorialEventEnding()
    {
        gameManager.EventManager.TutorialManager.ExecuteCompleteTutorial();

        ConversationEvent eventData = new ConversationEvent();
        eventData.State = ConversationEventState.DialogueEnd;
        eventData.EventType = OZEventType.Tutorial;
        eventData.EventInfo = gameManager.EventManager.CurEventInfo;
        Publish(eventData);
    }

    /// <summary>
    /// Records the direction serial and sets up the direction before publishing DialogueStart.
    /// </summary>
    public void SetupDirectionEventStarting(string directionName)
    {
        OZEventSerial directionSerial = new OZEventSerial(directionName);
        gameManager.EventManager.CurEventInfo.EventSerial = directionSerial;
        gameManager.EventManager.DirectionManager.ExecuteSetupDirection(directionSerial);

        ConversationEvent eventData = new ConversationEvent();
        eventData.State = ConversationEventState.DialogueStart;
        eventData.EventType = OZEventType.Direction;
        eventData.EventInfo = gameManager.EventManager.CurEventInfo;
        Publish(eventData);
    }

    /// <summary>
    /// Completes the direction before publishing DialogueEnd.
    /// </summary>
    public void SetupDirectionEventEnding()
    {
        gameManager.EventManager.DirectionManager.ExecuteCompleteDirection();

        ConversationEvent eventData = new ConversationEvent();
        eventData.State = ConversationEventState.DialogueEnd;
        eventData.EventType = OZEventType.Direction;
        eventData.EventInfo = gameManager.EventManager.CurEventInfo;
        Publish(eventData);
    }

    /// <summary>
    /// Does nothing when called from Lua.
    /// </summary>
    public void SetupGalleryEventEnding()
    {

    }

    /// <summary>
    /// Barks are shown only while the game status is Normal; in any other status the request is
    /// dropped, not queued.
    /// </summary>
    void StartPlayerGossip(string eventName, Transform  speaker, Transform listener, BarkHistory barkHistory)
    {
        if (gameManager.GameStatus == GameStatus.Normal)
        {
            DialogueManager.Bark(eventName, speaker, listener, barkHistory);
        }
    }

    void StartNPCGossip(string eventName, Transform speaker, BarkHistory barkHistory)
    {
        if(gameManager.GameStatus == GameStatus.Normal)
        {
            DialogueManager.Bark(eventName, speaker, barkHistory);
        }
    }

    /// <summary>
    /// Parses the name into an OZEventInfo and starts it in the same way.
    /// </summary>
    void StartEvent(string eventName)
    {
        OZEventInfo eventInfo = new OZEventInfo(eventName);
        StartEvent(eventInfo);
    }
    /// <summary>
    /// ExecuteSetupEventData must fill CurEventInfo, because the event type and conversation title
    /// are read from it afterward. Tutorials publish TutorialStartEvent, and every other type
    /// switches the game status to Event.
    /// </summary>
    void StartEvent(OZEventInfo eventInfo)
    {
        gameManager.EventManager.ExecuteSetupEventData(eventInfo);
        if (eventInfo.EventType == OZEventType.Tutorial)
        {
            Publish(new TutorialStartEvent());
        }
        else
        {
            GameStatusChangeCommand gameStatusCommand = new GameStatusChangeCommand();
            gameStatusCommand.NextStatus = GameStatus.Event;
            gameStatusCommand.NextEventType = gameManager.EventManager.CurEventInfo.EventType;
            Publish(gameStatusCommand);
        }
        
        StartConverstaion(gameManager.EventManager.CurEventInfo.Title);
    }

    /// <summary>
    /// Looks up the conversation by title, turns its actor and conversant IDs into names, and finds
    /// scene objects with those names. The conversation and both objects must exist, or the lookups
    /// here throw.
    /// </summary>
    void StartConverstaion(string eventTitle)
    {
        DialogueDatabase dialogueDatabase = DialogueManager.Instance.MasterDatabase;
        Conversation conversation = dialogueDatabase.GetConversation(eventTitle);
        string speakerName = dialogueDatabase.GetActor(conversation.ActorID).Name;
        string listenerName = dialogueDatabase.GetActor(conversation.ConversantID).Name;
        GameObject speaker = MMTools.GetObject(MMTools.GetObjectType(speakerName), speakerName);
        GameObject listener = MMTools.GetObject(MMTools.GetObjectType(listenerName), listenerName);
        DialogueManager.StartConversation(conversation.Title, speaker.transform, listener.transform);
    }

    /// <summary>
    /// The trigger actor's GalleryEvent field has the form "&lt;gallery name&gt;_&lt;index&gt;",
    /// and parts after the second are ignored. For "Name_2", this returns true only while
    /// description 2 of the gallery item named "Name" is still locked. The index must parse as an
    /// integer, and a gallery item with that name must exist.
    /// </summary>
    bool IsGalleryEventAvailable(string objName)
    {
        if (MMTools.IsNullOrEmptyOrNil(objName))
            return false;

        var galleryEvent = DialogueLua.GetActorField(objName, "GalleryEvent").AsString;
        if (MMTools.IsNullOrEmptyOrNil(galleryEvent))
            return false;

        string[] galInfo = galleryEvent.Split('_');
        if (galInfo.Length < 2)
            return false;
        string galleryEventName = galInfo[0];
        int galleryDescriptionIndex = int.Parse(galInfo[1]);

        var galleryItem = galleryUI.GalleryItemList.FirstOrDefault((item) => string.Equals(item.name, galleryEventName));
        if (galleryItem.descriptionList[galleryDescriptionIndex].unlocked)
            return false;
        return true;
    }

    /// <summary>
    /// Reads the actor named by the Lua variable CurEventTrigger, splits its GalleryEvent field the
    /// same way, and publishes an unlock request that is saved.
    /// </summary>
    void HandleCurrentGalleryEvent()
    {
        var curEventTrigger = DialogueLua.GetVariable("CurEventTrigger");
        string currentEventTrigger = curEventTrigger.AsString;
        if (MMTools.IsNullOrEmptyOrNil(currentEventTrigger)) return;

        var curGalleryEvent = DialogueLua.GetActorField(currentEventTrigger, "GalleryEvent");
        string[] galInfo = curGalleryEvent.AsString.Split('_');
        if (galInfo.Length < 2) return;

        UnlockGalleryCommand galleryCommand = new UnlockGalleryCommand();
        galleryCommand.galleryName = galInfo[0];
        galleryCommand.descriptionIndex = int.Parse(galInfo[1]);
        galleryCommand.shouldSave = true;
        Publish(galleryCommand);
    }

    /// <summary>
    /// A public entry point so that Lua can reach the private check, since GetMethod registers only
    /// public methods.
    /// </summary>
    public bool CheckGalleryEventAvailable(string objName)
    {
        return IsGalleryEventAvailable(objName);
    }

    /// <summary>
    /// Lua SetObjStatus(objType, objName, status): the player's change waits for the event to end
    /// (status-change Fx); any other field object takes the status at once.
    /// </summary>
    public void SetObjStatus(string objType, string objName, string status)
    {
        // Both strings are converted to enum values by name; if no object of that type and name is
        // found, nothing changes.
        var objectStatus = status.ConvertStringToEnum<ObjectStatus>();
        var go = MMTools.GetObject(objType.ConvertStringToEnum<MMObjectType>(), objName);
        if (go == null)
            return;

        // The player component is checked first, so an object that has both views is treated as
        // the player.
        var playerView = go.GetComponent<OZPlayerView>();
        if (playerView != null)
        {
            playerView.ChangeStatusAfterQuest(objectStatus);
            return;
        }

        var objectView = go.GetComponent<BaseObjectView>();
        if (objectView != null)
            objectView.ExecuteSetObjectStatus(objectStatus);
    }
    #endregion

}

/// <summary>
/// Parses strings of the form "A_B_C": A is converted to the gossip type, B becomes actorName, and
/// C stays a string in gossipIndex. At least three parts are required.
/// </summary>
public struct OZGossipInfo
{
    public OZGossipType gossipType;
    public string gossipIndex;
    public string actorName;

    public OZGossipInfo(string gossipInfo)
    {
        string[] splitInfo = gossipInfo.Split('_');
        gossipType = MMTools.ConvertStringToEnum<OZGossipType>(splitInfo[0]);
        gossipIndex = splitInfo[2];
        actorName = splitInfo[1];
    }
}

public struct OZEventSerial
{
    public int eventNum;
    public int entryNum;

    /// <summary>
    /// "Quest_3_2" gives eventNum 3 and entryNum 2, and "Tutorial_4" gives 4 and 0. The prefix is
    /// ignored, and the second part must be an integer.
    /// </summary>
    public OZEventSerial(string eventName)
    {
        string[] splitName = eventName.Split('_');
        eventNum = int.Parse(splitName[1]);
        entryNum = splitName.Length > 2 ? int.Parse(splitName[2]) : 0;
    }
    public OZEventSerial(int eventNum, int entryNum)
    {
        this.eventNum = eventNum;
        this.entryNum = entryNum;
    }
}
