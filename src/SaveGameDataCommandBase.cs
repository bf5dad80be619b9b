public class SaveGameDataCommandBase
{
    #region 필드
    /// <summary>
    /// 플레이어 포지션을 저장할 지
    /// </summary>
    private bool _ShouldSavePlayerPosition;

    /// <summary>
    /// OZSystemMessage 사용 여부
    /// </summary>
    private bool _UseSystemMessage;
    #endregion // 필드
    
    #region 프로퍼티
    /// <summary>
    /// 플레이어 포지션을 저장할 지
    /// </summary>
    public bool ShouldSavePlayerPosition
    {
        // Tells the save whether to include the player's position.
        get { return _ShouldSavePlayerPosition; }
        set { _ShouldSavePlayerPosition = value; }
    }
    
    /// <summary>
    /// OZSystemMessage 사용 여부
    /// </summary>
    public bool UseSystemMessage
    {
        // Controls whether the system message is shown for this save.
        get { return _UseSystemMessage; }
        set { _UseSystemMessage = value; }
    }
    #endregion // 프로퍼티
}
