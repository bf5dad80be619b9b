using UnityEngine;

public class GameStatusChangeToPrevStatusCommandBase
{
    #region 필드
    /// <summary>
    /// 프레젠테이션의 이전 상태의 이벤트 타입
    /// </summary>
    private OZEventType	_PrevEventType;
    
    /// <summary>
    /// 프레젠테이션의 이전 상태의 팝업 타입
    /// </summary>
    private OZPopupType	_PrevPopupType;
    #endregion // 필드
    
    #region 프로퍼티
    /// <summary>
    /// 프레젠테이션의 이전 상태의 이벤트 타입
    /// </summary>
    public OZEventType PrevEventType
    {
        // Holds the event type to return to when the game goes back to its previous status.
        get { return _PrevEventType; }
        set { _PrevEventType = value; }
    }
    
    /// <summary>
    /// 프레젠테이션의 이전 상태의 팝업 타입
    /// </summary>
    public OZPopupType PrevPopupType
    {
        // Holds the popup type to return to alongside the previous event type.
        get { return _PrevPopupType; }
        set { _PrevPopupType = value; }
    }
    #endregion // 프로퍼티
}
