using System.Collections.Generic;
using GameDataEditor;
using PixelCrushers.DialogueSystem;
using UniRx;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;

public class QuestManagerController : QuestManagerControllerBase
{
    // The time of the last quest start or end (the start-up before the first): a start reports the
    // seconds since the previous end, an end the seconds its quest took.
    float _questTime;

    public override void SetupQuest(QuestManagerViewModel questManager, OZEventSerial questSerial)
    {
        base.SetupQuest(questManager, questSerial);

        // Entry 1 starts a new quest; any other entry goes on with the current one, keeping its
        // type, entry count and completed entries.
        if (questSerial.entryNum == 1 || questManager.CurQuestInfo == null)
        {
            questManager.CurQuestInfo = new OZQuestInfo(questSerial);
        }
        else
        {
            questManager.CurQuestInfo.SetQuestSerial(questSerial);
        }

        OZQuestInfo questInfo = questManager.CurQuestInfo;
        DialogueLua.SetQuestField(questInfo.MainName, "State", "active");
        DialogueLua.SetQuestField(questInfo.MainName, "Entry_" + questInfo.QuestSerial.entryNum + "_State", "active");
        // The quest's main name ("Quest_N"): the stone navigator and a load read it back.
        DialogueLua.SetVariable("CurQuestEvent", questInfo.MainName);

        Publish(new AnalyticsQuestStartEvent { questFullName = questInfo.FullName, timespan = (int)(Time.realtimeSinceStartup - _questTime) });
        _questTime = Time.realtimeSinceStartup;
    }

    public override void CompleteQuest(QuestManagerViewModel questManager)
    {
        base.CompleteQuest(questManager);

        OZQuestInfo questInfo = questManager.CurQuestInfo;
        questInfo.CompletedEntryCount++;
        DialogueLua.SetQuestField(questInfo.MainName, "Entry_" + questInfo.QuestSerial.entryNum + "_State", "success");

        // The entry just played ("Quest_N_M").
        questManager.LastQuestSerial = questInfo.QuestSerial;
        DialogueLua.SetVariable("LastQuestEvent", questInfo.FullName);
        Publish(new AnalyticsQuestEndEvent { questFullName = questInfo.FullName, timespan = (int)(Time.realtimeSinceStartup - _questTime) });
        _questTime = Time.realtimeSinceStartup;

        // The info stays current after its last entry: the listeners of the quest's DialogueEnd
        // and End read IsLastEntry, and the event data reset clears it afterwards.
        if (questInfo.IsLastEntry())
        {
            DialogueLua.SetQuestField(questInfo.MainName, "State", "success");

            if (questManager.QuestData == null) questManager.ExecuteLoadQuestData();
            GDEUser_QuestDataData questData;
            if (questManager.QuestData != null && questManager.QuestData.TryGetValue(questInfo.MainName, out questData) && !questData.isCompleted)
            {
                questData.isCompleted = true;
                questManager.CompletedQuestCount++;
            }

            questManager.ExecuteCheckAndUnlockQuestAchievement(questInfo.QuestSerial.eventNum);
        }
        else
        {
            // The next SetupQuest supplies the real entry number.
            var newQuestSerial = questInfo.QuestSerial;
            newQuestSerial.entryNum = 0;
            questInfo.SetQuestSerial(newQuestSerial);
        }
    }

    public override void ResetQuest(QuestManagerViewModel questManager)
    {
        base.ResetQuest(questManager);

        questManager.CurQuestInfo = null;
        DialogueLua.SetVariable("CurQuestEvent", string.Empty);
    }

    public override void RefreshQuest(QuestManagerViewModel questManager, OZQuestInfo ozQuestInfo)
    {
        base.RefreshQuest(questManager, ozQuestInfo);

        questManager.CurQuestInfo = ozQuestInfo;
        var newQuestSerial = ozQuestInfo.QuestSerial;
        newQuestSerial.entryNum = 0;
        ozQuestInfo.SetQuestSerial(newQuestSerial);

        // Progress is rebuilt from the Lua entry states.
        for (int i = 1; i <= ozQuestInfo.EntrySize; i++)
        {
            var stateString = DialogueLua.GetQuestField(ozQuestInfo.MainName, string.Concat("Entry_", i, "_State")).AsString;
            if (string.Equals(stateString, "unassigned") && i == 1)
            {
                break;
            }

            if (string.Equals(stateString, "success"))
            {
                ozQuestInfo.CompletedEntryCount++;
            }
        }

        // A quest whose entries are all done is cleared instead of being published as current.
        if (ozQuestInfo.IsLastEntry())
        {
            questManager.ExecuteResetQuest();
        }
        else
        {
            DialogueLua.SetVariable("CurQuestEvent", ozQuestInfo.MainName);
        }
    }

    /// <summary>
    /// QuestData: the saved state of each quest (GDE User_QuestData, keyed by quest name).
    /// TotalQuestCount: those that are quests of the dialogue database; CompletedQuestCount: those
    /// completed.
    /// </summary>
    public override void LoadQuestData(QuestManagerViewModel questManager)
    {
        base.LoadQuestData(questManager);

        var questData = new Dictionary<string, GDEUser_QuestDataData>();
        int total = 0, completed = 0;
        List<string> questKeys;
        GDEDataManager.GetAllDataKeysBySchema("User_QuestData", out questKeys);
        for (int i = 0; questKeys != null && i < questKeys.Count; i++)
        {
            var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_QuestDataData>(questKeys[i]);
            if (data == null) continue;
            questData[questKeys[i]] = data;
            if (DialogueManager.MasterDatabase.GetItem(questKeys[i]) == null) continue;
            total++;
            if (data.isCompleted) completed++;
        }

        questManager.QuestData = questData;
        questManager.TotalQuestCount = total;
        questManager.CompletedQuestCount = completed;
    }

    /// <summary>
    /// Argument: the quest number. A completed quest reports its achievement the way the
    /// minigames do; no quest has its own id in GPGSIds yet.
    /// </summary>
    public override void CheckAndUnlockQuestAchievement(QuestManagerViewModel questManager, int questNum)
    {
        base.CheckAndUnlockQuestAchievement(questManager, questNum);

        if (!string.Equals(DialogueLua.GetQuestField("Quest_" + questNum, "State").AsString, "success")) return;

        string questAchievementID = "ACHIEVEMENT_ID_PLACEHOLDER";
        Publish(new UnlockAchievementCommand(questAchievementID, 100f));
    }
}
