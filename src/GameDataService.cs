/*
 * Coordinates saving, loading and resetting of game data by reacting to bus events and publishing
 * narrower commands. A full save brackets a GDE save and a Dialogue System save (with player
 * position) between Ready and Completed events. A load applies the Dialogue System save data, then
 * rebuilds the current event, quest and direction info from Lua variables. A reset clears GDE
 * records and the dialogue database, empties the save file and then reloads. The field
 * `_lastSaveData` is shared between save and reset so the save file is rewritten only when the
 * dialogue save string changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using System;
using System.Xml.Serialization;
using GameDataEditor;

public class GameDataService : GameDataServiceBase
{
    
    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    private string _lastSaveData;
    
	public GameDataService()
	{
	}

    public override void Setup()
    {
        base.Setup();

        // A save is made automatically when a level has finished starting, but only while the save
        // file is missing or empty. This happens on a first run or after
        // ResetGameDataCommandHandler has blanked it.
        OnEvent<LevelStartReadyEvent>()
            .Where(a => a.State == LevelStartReadyEventState.End && MMTools.IsSaveFileNonExistantOrEmpty("/Resources/Data/", "SaveData.txt"))
            .Subscribe(_ =>
            {
                Publish(new SaveGameDataCommand() { ShouldSavePlayerPosition = true });
            }).DisposeWith(this);

        // 엔딩 퀘스트가 아닌 퀘스트가 끝나는 시점에 SaveAll을 수행 해준다.
        OnEvent<ConversationEvent>()
            .Where(a => a.EventType == OZEventType.Quest && a.State == ConversationEventState.End && gameManager.EventManager.QuestManager.CurQuestInfo.IsLastEntry() && !gameManager.EventManager.QuestManager.CurQuestInfo.IsEndingQuest())
            .Subscribe(_ =>
            {
                // Fires only when a quest conversation ends on its last entry and that quest is
                // not an ending quest, so reaching an ending does not trigger a full save here.
                Publish(new SaveAllDataCommand());
            }).DisposeWith(this);
    }

    protected override IEnumerator Start()
    {
        // The custom save hook is attached only after the base start coroutine has finished.
        yield return StartCoroutine(base.Start());

        // Registers DSTools.GetLocationSaveData with the Dialogue System's GetCustomSaveData hook,
        // so it is consulted when PersistentDataManager builds save data in
        // SaveGameDataCommandHandler.
        PixelCrushers.DialogueSystem.PersistentDataManager.GetCustomSaveData += DSTools.GetLocationSaveData;
    }
        
    public override void SaveAllDataCommandHandler(SaveAllDataCommand data)
    {
        base.SaveAllDataCommandHandler(data);
        // The Ready and Completed events bracket the whole sequence so listeners can react before
        // and after the individual save commands are published.
        Publish(new SaveAllDataEvent() { State = SaveAllDataEventState.Ready });

        // Save GDE Game Data
        Publish(new SaveGDEDataCommand());

        // Save PD Data
        Publish(new SaveGameDataCommand() { ShouldSavePlayerPosition = true });

        // Show System Message
        Publish(new ShowSystemMessageCommand()
        {
            Message = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_GameMessage_SaveData)
        });

        Publish(new SaveAllDataEvent() { State = SaveAllDataEventState.Completed });
    }

    public override void LoadAllDataCommandHandler(LoadAllDataCommand data)
    {
        // Publishes GDE loading before Dialogue System loading, and both sit between the Ready and
        // Completed load events.
        base.LoadAllDataCommandHandler(data);
        Publish(new LoadAllDataEvent() { State = LoadAllDataEventState.Ready });

        Publish(new LoadGDEDataCommand());
        Publish(new LoadGameDataCommand());

        Publish(new LoadAllDataEvent() { State = LoadAllDataEventState.Completed });
    }

    public override void ResetAllDataCommandHandler(ResetAllDataCommand data)
    {
        base.ResetAllDataCommandHandler(data);
        // Resets GDE data first and the Dialogue System data second, then reloads both so
        // in-memory state matches the reset. The Completed event is published before the
        // confirmation message, which is the reverse of the save sequence.
        Publish(new ResetAllDataEvent() { State = ResetAllDataEventState.Ready });

        // Reset GDE Game Data
        Publish(new ResetGDEDataCommand() { DebugMode = data.DebugMode });

        // Reset PD Data
        Publish(new ResetGameDataCommand());

        // DebugMode is passed on to the reload command, but ReloadAllDataCommandHandler does not
        // read it.
        Publish(new ReloadAllDataCommand() { DebugMode = data.DebugMode });

        Publish(new ResetAllDataEvent() { State = ResetAllDataEventState.Completed });

        // Show System Message
        Publish(new ShowSystemMessageCommand()
        {
            Message = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_SystemMessage_AllDataResetDone)
        });
    }

    public override void ReloadAllDataCommandHandler(ReloadAllDataCommand data)
    {
        base.ReloadAllDataCommandHandler(data);

        // Uses LoadGameDataCommand for the dialogue side, so after a reset it applies the
        // just-emptied save data and refreshes the event info.
        Publish(new ReloadGDEDataCommand());
        Publish(new LoadGameDataCommand());
    }

    public override void SaveGameDataCommandHandler(SaveGameDataCommand data)
    {
        base.SaveGameDataCommandHandler(data);

        // The position is written into the GDE SaveData record, not into the Dialogue System save
        // string captured below.
        if (data.ShouldSavePlayerPosition)
            SavePlayerPosition();

        string currentSaveData = PixelCrushers.DialogueSystem.PersistentDataManager.GetSaveData();

        // The file is written only when the string differs from the last one seen. Example: after
        // startup or a reset `_lastSaveData` is null, so a non-null save string is always written.
        // A second save with an identical string then skips the write.
        if (!string.Equals(_lastSaveData, currentSaveData))
        {
            MMTools.SaveTextToFile("/Resources/Data/", "SaveData.txt", currentSaveData);
        }

        // The cache is updated whether or not a write happened.
        _lastSaveData = currentSaveData;

        if (data.UseSystemMessage)
        {
            Publish(new ShowSystemMessageCommand()
            {
                Message = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_GameMessage_SaveData)
            });
        }
    }

    public override void LoadGameDataCommandHandler(LoadGameDataCommand data)
    {
        base.LoadGameDataCommandHandler(data);

        // Save data must be applied first, because ReloadEventDataInMemory reads Lua variables
        // that this step restores.
        DSTools.ApplySaveData();

        ReloadEventDataInMemory();
    }

    public override void ResetGameDataCommandHandler(ResetGameDataCommand data)
    {
        base.ResetGameDataCommandHandler(data);

        // The DatabaseResetOptions.KeepAllLoaded option resets the dialogue database while keeping
        // the databases currently loaded.
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase(PixelCrushers.DialogueSystem.DatabaseResetOptions.KeepAllLoaded);

        // Leaving the file empty rather than deleting it still satisfies the empty-file check in
        // Setup, so the next completed level start re-creates a save.
        MMTools.SaveTextToFile("/Resources/Data/", "SaveData.txt", string.Empty);

        _lastSaveData = null; // for null-check condition in function SaveGameDataCommandHandler

        if (data.UseSystemMessage)
        {
            Publish(new ShowSystemMessageCommand()
            {
                Message = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_SystemMessage_EpisodeResetDone)
            });
        }
    }

    public override void ResetGDEDataCommandHandler(ResetGDEDataCommand data)
    {
        base.ResetGDEDataCommandHandler(data);

        ResetGDEDataToDefault(data.DebugMode);
    }

    private void ReloadEventDataInMemory()
    {
        // Each Lua variable is read as a string. Any value that MMTools.IsNullOrEmptyOrNil rejects
        // becomes a null info object in the refresh command.
        var curEventString = PixelCrushers.DialogueSystem.DialogueLua.GetVariable("CurEvent").AsString;
        var curQuestEventString = PixelCrushers.DialogueSystem.DialogueLua.GetVariable("CurQuestEvent").AsString;
        var curDirectionEventString = PixelCrushers.DialogueSystem.DialogueLua.GetVariable("CurDirectionEvent").AsString;

        Publish(new RefreshAllEventDataCommand()
        {
            EventInfo = MMTools.IsNullOrEmptyOrNil(curEventString) ? null : new OZEventInfo(curEventString),
            QuestInfo = MMTools.IsNullOrEmptyOrNil(curQuestEventString) ? null : new OZQuestInfo(curQuestEventString),
            DirectionInfo = MMTools.IsNullOrEmptyOrNil(curDirectionEventString) ? null : new OZDirectionInfo(curDirectionEventString)
        });
    }

    /// <summary>
    /// Each of the four schemas is handled the same way: every key of that schema is fetched and
    /// its record is reset. The single SaveData record is reset last. The debugMode argument is not
    /// read.
    /// </summary>
    private void ResetGDEDataToDefault(bool debugMode)
    {
        // 갤러리 리스트 필터 리스트 초기화
        List<string> galleryFilterList;
        // Keys come back through an out parameter; only the quest loop below checks that list for
        // null before iterating.
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("User_GalleryUI", out galleryFilterList);
        for (int i = 0; i < galleryFilterList.Count; i++)
        {
            var galleryFilter = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_GalleryUIData>(galleryFilterList[i]);
            galleryFilter.ResetAll();
        }

        // 스테이터스 캐릭터 리스트 초기화
        List<string> statusesList;
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("User_StatusUIStatus", out statusesList);
        for (int i = 0; i < statusesList.Count; i++)
        {
            var statuses = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_StatusUIStatusData>(statusesList[i]);
            statuses.ResetAll();
        }

        // 스틸리스트 초기화
        List<string> illustDataList;
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("Game_IllustData", out illustDataList);
        for (int i = 0; i < illustDataList.Count; i++)
        {
            var illustData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_IllustDataData>(illustDataList[i]);
            illustData.ResetAll();
        }

        // 퀘스트 리스트 초기화
        List<string> questList;
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("User_QuestData", out questList);
        for (int i = 0; questList != null && i < questList.Count; i++)
        {
            var quest = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_QuestDataData>(questList[i]);
            quest.ResetAll();
        }

        // 게임 정보 리스트 초기화
        var saveData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData);
        // Resetting this record also clears the fields written by SavePlayerPosition.
        saveData.ResetAll();
    }
    
    private void SavePlayerPosition()
    {
        // Only fields on the GDE SaveData record are set here. Persisting them is left to the GDE
        // save command.
        var saveData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData);
        saveData.playerPosition = OZTools.Player.IsoObject.Position;
        // The level name comes from the CurLevelName Lua variable, not from the loaded scene.
        saveData.currentLevelName = PixelCrushers.DialogueSystem.DialogueLua.GetVariable("CurLevelName").AsString;
    }
}
