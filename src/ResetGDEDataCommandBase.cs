public class ResetGDEDataCommandBase
{
    #region 필드
    /// <summary>
    /// 디버그 모드
    /// </summary>
    private bool	_DebugMode;
    #endregion
    
    #region 프로퍼티
    /// <summary>
    /// 디버그 모드
    /// </summary>
    public bool DebugMode
    {
        get { return _DebugMode; }
        set { _DebugMode = value; }
    }
    #endregion
}
