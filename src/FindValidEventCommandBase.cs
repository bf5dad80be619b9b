using UnityEngine;

public class FindValidEventCommandBase
{
    #region 필드
    /// <summary>
    /// 에러 표시 등을 위한 센더 트리거 박스
    /// </summary>
    private IEventTriggerBox _Sender;

    /// <summary>
    /// 유효한 이벤트를 찾기 위한 긴 문장 
    /// </summary>
    private string _AvailableEventList;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 에러 표시 등을 위한 센더 트리거 박스
    /// </summary>
    public IEventTriggerBox Sender
    {
        // Kept so errors can be reported against the trigger box that sent the command.
        get { return _Sender; }
        set { _Sender = value; }
    }

    /// <summary>
    /// 유효한 이벤트를 찾기 위한 긴 문장 
    /// </summary>
    public string AvailableEventList
    {
        // One long string that is searched for a valid event.
        get { return _AvailableEventList; }
        set { _AvailableEventList = value; }
    }
    #endregion // 프로퍼티
}
