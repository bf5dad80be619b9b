using UnityEngine;

public class EnqueueGameMessageCommandBase
{
    #region 필드
    /// <summary>
    /// 메시지 인포
    /// </summary>
	private GameMessageInfo	_MessageInfo;
    #endregion

    #region 프로퍼티
    /// <summary>
    /// 메시지 인포
    /// </summary>
    public GameMessageInfo MessageInfo
    {
        // May be null; nothing here checks it.
        get { return _MessageInfo; }
        set { _MessageInfo = value; }
    }
    #endregion
}
