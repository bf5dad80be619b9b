/*
 * Maps the device Escape and Home keys to UI actions each frame, unless an event, tutorial or
 * opening is running. Setup subscribes to view-creation events to capture the HUD and menu views,
 * and to status, tutorial and opening events that toggle three lock flags. UI depth changes push
 * or pop callbacks on a stack; Escape runs the top callback, and with an empty stack falls back to
 * the menu quit popup or the HUD pause button depending on game status.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using ozlib;
using Vectrosity;
using DialogueSystem;
using UnityEngine.Events;

//@Service DeviceKeyControlService
public class DeviceKeyControlService : DeviceKeyControlServiceBase
{
	[Inject("GameManager")]
	public GameManagerViewModel gameManager;

	private GameHUDUIView _gameHUDUIView;
	private MenuScreenView _menuScreenView;
	private ModalPopupUIView _quitUIView;

	private BaseUIViewModel _uiLevelOne;
	private GameObject _uiLevelTwo;
	private UnityAction _depthOneCallback;
	private UnityAction _depthTwoCallback;
	/// <summary>
	/// The top entry is the callback for the innermost open UI layer.
	/// </summary>
	private Stack<UnityAction> _stackUIDepthCallback = new Stack<UnityAction>();

	private bool _isOnEvent;
	private bool _isOnTutorial;
	private bool _isOnOpening;

	public DeviceKeyControlService () {}

	public override void UIDepthChangeEventHandler(UIDepthChangeEvent data)
	{
		base.UIDepthChangeEventHandler(data);

		// Any change type other than Push is treated as a pop.
		if (data.UIDepthChangeType == UIDepthChangeType.Push)
		{
			_stackUIDepthCallback.Push(data.Callback);
		}
		else
		{
			_stackUIDepthCallback.Pop();
		}
	}
	
	public override void Setup()
	{
		base.Setup();
		
		OnEvent<ViewCreatedEvent>()
			.Where(a => a.View is GameHUDUIView)
			.Subscribe(a => {
				_gameHUDUIView = a.View as GameHUDUIView;
			})
			.DisposeWith(this); 

		OnEvent<ViewCreatedEvent>()
			.Where(a => a.View is MenuScreenView)
			.Subscribe(a => {
				_menuScreenView = a.View as MenuScreenView;
			})
			.DisposeWith(this);

		// Gallery events are excluded on both push and pop, so the keys stay live while a gallery
		// event is active.
		OnEvent<GameStatusChangedEvent>().Where(a => (a.ChangeType == GameStatusChangeType.Push) && (a.Status == GameStatus.Event) && (a.EventType != OZEventType.Gallery))
			.Subscribe (_ => {
			_isOnEvent = true;
			})
			.DisposeWith (this);

		OnEvent<GameStatusChangedEvent>().Where(a => (a.ChangeType == GameStatusChangeType.Pop) && (a.PrevStatus == GameStatus.Event) && (a.EventType != OZEventType.Gallery))
			.Subscribe (_ => {
			_isOnEvent = false;
			})
			.DisposeWith (this);

		OnEvent<TutorialStartEvent>()
			.Subscribe(_ => {
				_isOnTutorial = true;
			})
			.DisposeWith(this);

		OnEvent<TutorialEndEvent>()
			.Subscribe(_ => {
				_isOnTutorial = false;
			})
			.DisposeWith(this);

		OnEvent<OpeningStartEvent>()
			.Subscribe(_ => {
				_isOnOpening = true;
			})
			.DisposeWith(this);

		OnEvent<OpeningEndEvent>()
			.Subscribe(_ => {
				_isOnOpening = false;
			})
			.DisposeWith(this);
	}
	
	public void Update () 
	{
		if (!IsDeviceKeyLocked ()) 
		{
			if (Input.GetKeyDown (KeyCode.Escape))
				BackButtonOperation ();

			if (Input.GetKeyDown (KeyCode.Home))
				HomeButtonOperation ();
		}
	}

	/// <summary>
	/// Any one of the three flags blocks both keys; all start false.
	/// </summary>
	public bool IsDeviceKeyLocked()
	{
		return _isOnEvent || _isOnTutorial || _isOnOpening;
	}
	
	public void BackButtonOperation()
	{
		if (_stackUIDepthCallback.Count > 0)
		{
			// Peek leaves the stack unchanged; only a Pop-type UIDepthChangeEvent removes the
			// entry.
			_stackUIDepthCallback.Peek().Invoke();
		}
		// depth가 0이어도 메인 메뉴의 경우는 팝업을 호출시킨다.
		else if (gameManager.GameStatus == GameStatus.MainMenu)
		{
			if(_menuScreenView != null)
				_menuScreenView.OnQuitPopupClicked();
		}
		else if (gameManager.GameStatus == GameStatus.Normal)
		{
			if (_gameHUDUIView.isActiveAndEnabled)
				_gameHUDUIView.GetPauseBtn().onClick.Invoke();
		}
		// else ignore
	}
	
	public void HomeButtonOperation()
	{
		// Home acts only during normal play, and only pauses when neither depth callback is set.
		if (gameManager.GameStatus == GameStatus.Normal)
		{
			if(_depthOneCallback == null && _depthTwoCallback == null)
				_gameHUDUIView.GetPauseBtn().onClick.Invoke();
		}
	}
}
