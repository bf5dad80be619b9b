using UnityEngine;
using UnityEngine.Events;

public class ShowOXWindowQuestCommandBase
{
    #region 필드
    /// <summary>
    /// OX 퀘스트 윈도우의 헤더
    /// </summary>
    private string _Header;
    
    /// <summary>
    /// OX 퀘스트 윈도우의 바닥
    /// </summary>
	private string _Footer;

    /// <summary>
    /// 플레이어블 캐릭터 종류
    /// </summary>
    private string _PlayableCharacterType;

    /// <summary>
    /// OK 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    private UnityAction _OkCallback;

    /// <summary>
    /// Close 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    private UnityAction _CancelCallback;

    /// <summary>
    /// 대체 이벤트 여부
    /// </summary>
    private bool _IsAlternativeEvent;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// OX 퀘스트 윈도우의 헤더
    /// </summary>
    public string Header
    {
        get { return _Header; }
        set { _Header = value; }
    }
    
    /// <summary>
    /// OX 퀘스트 윈도우의 바닥
    /// </summary>
    public string Footer
    {
        get { return _Footer; }
        set { _Footer = value; }
    }

    /// <summary>
    /// 플레이어블 캐릭터 종류
    /// </summary>
    public string PlayableCharacterType
    {
        // Kept as a string, not an enum.
        get { return _PlayableCharacterType; }
        set { _PlayableCharacterType = value; }
    }

    /// <summary>
    /// OK 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    public UnityAction OkCallback
    {
        get { return _OkCallback; }
        set { _OkCallback = value; }
    }
    
    /// <summary>
    /// Close 버튼을 누르면 콜 되는 콜백 함수
    /// </summary>
    public UnityAction CancelCallback
    {
        get { return _CancelCallback; }
        set { _CancelCallback = value; }
    }

    /// <summary>
    /// 대체 이벤트 여부
    /// </summary>
    public bool IsAlternativeEvent
    {
        // Marks the quest window as shown for an alternative event.
        get { return _IsAlternativeEvent; }
        set { _IsAlternativeEvent = value; }
    }
    #endregion // 프로퍼티
}
