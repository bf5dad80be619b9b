using UnityEngine;

public class SetFocusingBasketUIBtnActiveCommandBase
{
    #region 필드
    /// <summary>
    /// 액티브 여부
    /// </summary>
    private bool _Active;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 액티브 여부
    /// </summary>
    public bool Active
    {
        get { return _Active; }
        set { _Active = value; }
    }
    #endregion // 프로퍼티
}
