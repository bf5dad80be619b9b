public class ShowSystemMessageCommandBase
{
    #region 필드
    /// <summary>
    /// 시스템 메시지
    /// </summary>
    private string _Message;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 시스템 메시지
    /// </summary>
    public string Message
    {
        get { return _Message; }
        set { _Message = value; }
    }
    #endregion // 프로퍼티
}
