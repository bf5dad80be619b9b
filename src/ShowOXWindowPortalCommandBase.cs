using UnityEngine;
using UnityEngine.Events;

public class ShowOXWindowPortalCommandBase
{
    #region 필드
    /// <summary>
    /// OX 윈도우의 몸체
    /// </summary>
	private string _Body;
	
    /// <summary>
    /// OX 윈도우의 바닥
    /// </summary>
    private string _Footer;

    /// <summary>
    /// OK 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    private UnityAction _OkCallback;
    
    /// <summary>
    /// Close 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    private UnityAction _CancelCallback;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// OX 윈도우의 몸체
    /// </summary>
    public string Body
    {
        get { return _Body; }
        set { _Body = value; }
    }
    
    /// <summary>
    /// OX 윈도우의 바닥
    /// </summary>
    public string Footer
    {
        get { return _Footer; }
        set { _Footer = value; }
    }

    /// <summary>
    /// OK 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    public UnityAction OkCallback
    {
        // May be left null when the OK button needs no handler.
        get { return _OkCallback; }
        set { _OkCallback = value; }
    }
    
    /// <summary>
    /// Close 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    public UnityAction CancelCallback
    {
        // May be left null when the Close button needs no handler.
        get { return _CancelCallback; }
        set { _CancelCallback = value; }
    }
    #endregion // 프로퍼티
}
