/*
 * Builds direction metadata from a name string or a serial, then reads DirectionType from the
 * Dialogue System's Lua quest field and EntrySize from the quest entry count, both keyed by
 * MainName. Neither constructor sets FullName or CompletedEntryCount, so CompletedEntryCount
 * starts at zero and IsLastEntry for Linear or Parallel types depends on the caller updating it.
 */
using System;
using PixelCrushers.DialogueSystem;

public class OZDirectionInfo : OZDirectionInfoBase
{
    #region 생성자 & 소멸자
    /// <summary>
    /// 디렉션 인포를 생성합니다. (DirectionName = Direction_388_0)
    /// </summary>
    public OZDirectionInfo(string directionName)
    {
        // Needs at least three parts; fewer throw IndexOutOfRangeException, and non-numeric second
        // or third parts make int.Parse throw FormatException.
        string[] nameArray = directionName.Split(new char[]{'_'});
        
        DirectionSeirial = new OZEventSerial(int.Parse(nameArray[1]), int.Parse(nameArray[2]));
        // For "Direction_388_0" this gives serial (388, 0) and MainName "Direction_388", reusing
        // the name's own first part as prefix.
        MainName = nameArray[0] + "_" + nameArray[1];
        
        DirectionType = MMTools.ConvertStringToEnum<OZDirectionType> (DialogueLua.GetQuestField(MainName, "DirectionType").AsString);
        EntrySize = QuestLog.GetQuestEntryCount(MainName);
    }
    
    /// <summary>
    /// 디렉션 인포를 생성합니다. (DirectionName = Direction_388)
    /// </summary>
    public OZDirectionInfo(OZEventSerial ozDirectionSerial)
    {
        DirectionSeirial = ozDirectionSerial;
        // The prefix is fixed here, so any serial maps to a "Direction_" quest name.
        MainName = "Direction_" + ozDirectionSerial.eventNum;
        
        DirectionType = MMTools.ConvertStringToEnum<OZDirectionType> (DialogueLua.GetQuestField(MainName, "DirectionType").AsString);
        EntrySize = QuestLog.GetQuestEntryCount(MainName);
    }
    #endregion // 생성자 & 소멸자
    
    #region 함수 - 일반
    /// <summary>
    /// 라스트 엔트리 인지 여부
    /// </summary>
    public bool IsLastEntry()
    {
        if (DirectionType == OZDirectionType.Linear || DirectionType == OZDirectionType.Parallel)
        {
            return CompletedEntryCount == EntrySize;
        }
        else if (DirectionType == OZDirectionType.Optional)
        {
            return DirectionSeirial.entryNum == EntrySize;
        }

        // Any other direction type never counts as the last entry.
        return false;
    }
    #endregion // 함수 - 일반
}
