using UnityEngine;

public class OZQuestInfoBase
{
    #region 필드
    /// <summary>
    /// 퀘스트 타입
    /// </summary>
	private OZQuestType _QuestType;
	
    /// <summary>
    /// 퀘스트 시리얼
    /// </summary>
    private OZEventSerial _QuestSerial;

    /// <summary>
    /// 메인 이름
    /// </summary>
    private string _MainName;

    /// <summary>
    /// 풀 이름
    /// </summary>
    private string _FullName;

    /// <summary>
    /// 서브 퀘스트 수
    /// </summary>
    private int _EntrySize;

    /// <summary>
    /// 완료한 서브 퀘스트 수 (대화 수)
    /// </summary>
    private int _CompletedEntryCount;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 퀘스트 타입
    /// </summary>
    public OZQuestType QuestType
    {
        get { return _QuestType; }
        set { _QuestType = value; }
    }

    /// <summary>
    /// 퀘스트 시리얼
    /// </summary>
    public OZEventSerial QuestSerial
    {
        get { return _QuestSerial; }
        set { _QuestSerial = value; }
    }

    /// <summary>
    /// 메인 이름
    /// </summary>
    public string MainName
    {
        get { return _MainName; }
        set { _MainName = value; }
    }

    /// <summary>
    /// 풀 이름
    /// </summary>
    public string FullName
    {
        get { return _FullName; }
        set { _FullName = value; }
    }

    /// <summary>
    /// 서브 퀘스트 수
    /// </summary>
    public int EntrySize
    {
        // Filled from the quest log entry count by the OZQuestInfo constructors.
        get { return _EntrySize; }
        set { _EntrySize = value; }
    }

    /// <summary>
    /// 완료한 서브 퀘스트 수 (대화 수)
    /// </summary>
    public int CompletedEntryCount
    {
        // Never set by the constructors; the caller must update it before calling IsLastEntry.
        get { return _CompletedEntryCount; }
        set { _CompletedEntryCount = value; }
    }
    #endregion // 프로퍼티
}
