using UnityEngine;
using UnityEngine.Events;

public class RegisterActionButtonEventCommandBase
{
    #region 필드
    /// <summary>
    /// 등록할 액션 버튼 콜백 
    /// </summary>
    private UnityAction _ActionEvent;
    #endregion

    #region 프로퍼티
    /// <summary>
    /// 등록할 액션 버튼 콜백 
    /// </summary>
    public UnityAction ActionEvent
    {
        // The callback to register on the action button.
        get { return _ActionEvent; }
        set { _ActionEvent = value; }
    }
    #endregion
}
