/*
 * Builds quest metadata from a quest name or a serial, deriving MainName and FullName from the
 * serial and reading QuestType and EntrySize from the Dialogue System under MainName.
 * SetQuestSerial later swaps the serial and both names but keeps QuestType and EntrySize from
 * construction. Nothing here sets CompletedEntryCount, so IsLastEntry relies on the caller keeping
 * it current.
 */
using System;
using PixelCrushers.DialogueSystem;

public class OZQuestInfo : OZQuestInfoBase
{
    #region 생성자 & 소멸자
    /// <summary>
    /// 퀘스트 인포를 초기화 합니다.
    /// </summary>
    public OZQuestInfo(string questName)
    {
        string[] nameArray = questName.Split(new char[]{'_'});

        // A missing third part means entry 0: "Quest_12" gives serial (12, 0), MainName "Quest_12"
        // and FullName "Quest_12_0".
        QuestSerial = new OZEventSerial(int.Parse(nameArray[1]),
                                        nameArray.Length <= 2 ? 0 : int.Parse(nameArray[2]));
        // Rebuilding from eventNum rather than the raw part normalises the number: "Quest_012_3"
        // gives MainName "Quest_12".
        MainName = nameArray[0] + "_" + QuestSerial.eventNum;
        FullName = MainName + "_" + QuestSerial.entryNum;

        QuestType = MMTools.ConvertStringToEnum<OZQuestType> (DialogueLua.GetQuestField(MainName, "QuestType").AsString);
        EntrySize = QuestLog.GetQuestEntryCount(MainName);
    }

    /// <summary>
    /// 퀘스트 인포를 초기화 합니다.
    /// </summary>
    public OZQuestInfo(OZEventSerial ozQuestSerial)
    {
        QuestSerial = ozQuestSerial;
        MainName = "Quest_" + QuestSerial.eventNum;
        FullName = MainName + "_" + QuestSerial.entryNum;

        QuestType = MMTools.ConvertStringToEnum<OZQuestType> (DialogueLua.GetQuestField(MainName, "QuestType").AsString);
        EntrySize = QuestLog.GetQuestEntryCount(MainName);
    }
    #endregion // 생성자 & 소멸자

    #region 함수 - 일반
    /// <summary>
    /// 퀘스트 시리얼을 설정한다.
    /// </summary>
    public void SetQuestSerial(OZEventSerial ozQuestSerial)
    {
        QuestSerial = ozQuestSerial;
        MainName = "Quest_" + QuestSerial.eventNum;
        FullName = MainName + "_" + QuestSerial.entryNum;
    }
    
    /// <summary>
    /// 라스트 엔트리 인지 여부
    /// </summary>
    public bool IsLastEntry()
    {
        if (QuestType == OZQuestType.Linear || QuestType == OZQuestType.Parallel)
        {
            return CompletedEntryCount == EntrySize;
        }
        else if (QuestType == OZQuestType.Optional)
        {
            // Optional quests count as finished once the current entry number equals the entry
            // count.
            return QuestSerial.entryNum == EntrySize;
        }
        
        return false;
    }
    
    /// <summary>
    /// 엔딩 관련 퀘스트인지 여부
    /// </summary>
    public bool IsEndingQuest()
    {
        if (QuestSerial.eventNum == 74 ||
            QuestSerial.eventNum == 93 ||
            QuestSerial.eventNum == 94 ||
            QuestSerial.eventNum == 95)
        {
            return true;
        }
        
        return false;
    }
    #endregion // 함수 - 일반
}
