public class QuestCancelSelectedEventBase
{
    #region 필드
    /// <summary>
    /// 이벤트 트리거
    /// </summary>
    private string _Trigger;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 이벤트 트리거
    /// </summary>
    public string Trigger
    {
        // Names the trigger of the event whose quest was cancelled.
        get { return _Trigger; }
        set { _Trigger = value; }
    }
    #endregion // 프로퍼티
}
