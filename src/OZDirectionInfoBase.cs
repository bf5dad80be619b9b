public class OZDirectionInfoBase
{
    #region 필드
    /// <summary>
    /// 디렉션 키워드
    /// </summary>
	private OZDirectionType _DirectionType;
	
    /// <summary>
    /// 디렉션 시리얼
    /// </summary>
    private OZEventSerial _DirectionSeirial;

    /// <summary>
    /// 메인 이름
    /// </summary>
    private string _MainName;

    /// <summary>
    /// 풀 이름
    /// </summary>
    private string _FullName;

    /// <summary>
    /// 서브 디렉션 수
    /// </summary>
    private int _EntrySize;

    /// <summary>
    /// 완료한 서브 디렉션 수 (대화 수)
    /// </summary>
    private int _CompletedEntryCount;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 디렉션 키워드
    /// </summary>
    public OZDirectionType DirectionType
    {
        get { return _DirectionType; }
        set { _DirectionType = value; }
    }

    /// <summary>
    /// 디렉션 시리얼
    /// </summary>
    public OZEventSerial DirectionSeirial
    {
        // Holds eventNum and entryNum parsed from the direction name.
        get { return _DirectionSeirial; }
        set { _DirectionSeirial = value; }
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
    /// 서브 디렉션 수
    /// </summary>
    public int EntrySize
    {
        // Filled from the quest log entry count by the OZDirectionInfo constructors.
        get { return _EntrySize; }
        set { _EntrySize = value; }
    }

    /// <summary>
    /// 완료한 서브 디렉션 수 (대화 수)
    /// </summary>
    public int CompletedEntryCount
    {
        // Never set by the constructors; it starts at zero and must be raised by the caller for
        // IsLastEntry to work.
        get { return _CompletedEntryCount; }
        set { _CompletedEntryCount = value; }
    }
    #endregion // 프로퍼티
}
