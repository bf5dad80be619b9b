using PixelCrushers.DialogueSystem;

public class GameMessageInfoBase
{
    #region 필드
    /// <summary>
    /// 메시지 타입
    /// </summary>
	private GameMessageType _MessageType;
	
    /// <summary>
    /// 메시지 String
    /// </summary>
    private string _Message;
    
    /// <summary>
    /// 다이렉트 메시지
    /// </summary>
    private bool _IsDirectMessage;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// 메시지 타입
    /// </summary>
    public GameMessageType MessageType
    {
        get { return _MessageType; }
        set { _MessageType = value; }
    }
    
    /// <summary>
    /// 메시지 String
    /// </summary>
    public string Message
    {
        // The message text to be shown.
        get { return _Message; }
        set { _Message = value; }
    }

    /// <summary>
    /// 다이렉트 메시지
    /// </summary>
    public bool IsDirectMessage
    {
        // Only stored here; how a direct message is handled is decided by whoever reads it.
        get { return _IsDirectMessage; }
        set { _IsDirectMessage = value; }
    }
    #endregion // 프로퍼티
}
