public class ResetGameDataCommandBase
{
    #region 필드
    /// <summary>
    /// OZSystemMessage 사용 여부
    /// </summary>
    private bool _UseSystemMessage;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// OZSystemMessage 사용 여부
    /// </summary>
    public bool UseSystemMessage
    {
        // Controls whether the system message is shown for this reset.
        get { return _UseSystemMessage; }
        set { _UseSystemMessage = value; }
    }
    #endregion // 프로퍼티
}
