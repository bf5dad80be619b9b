/*
 * Turns a finished touch into a move of the player toward the touched world point and shows an
 * animated pointer marker there. EasyTouch static events are hooked in OnEnable and unhooked in
 * both OnDisable and OnDestroy. Two flags, set by the touch-down and UI events, are read and
 * cleared at touch-up to skip moves that begin on UI or on a picked object. The marker is created
 * once in Awake and kept across scene loads.
 */
using UnityEngine;
using UniRx;
using HedgehogTeam.EasyTouch;

public class OZPlayerTouchControllerVC : OZPlayerTouchControllerVCBase
{
	private bool _isOverUIElement;

	private bool _isTouchDownOverPickableLayer;

	private GameObject _goTouchPointerUI;

	private Animator _animTouchPointerUI;

	private void OnEnable()
	{
		// Each new delegate wraps the same method on this instance, so the matching -= later
		// removes it. Removing a handler that is already gone does nothing, which is why OnDestroy
		// can repeat the removals in OnDisable.
		EasyTouch.On_TouchDown += 
			new EasyTouch.TouchDownHandler(OnTouchDown);

		EasyTouch.On_TouchUp += 
			new EasyTouch.TouchUpHandler(OnTouchUp);

		EasyTouch.On_OverUIElement += 
 			new EasyTouch.OverUIElementHandler(OnOverUIElement);

		EasyTouch.On_UIElementTouchUp +=
			new EasyTouch.UIElementTouchUpHandler(OnUIElementTouchUp);
	}

	private void OnDisable()
	{
		EasyTouch.On_TouchDown -= 
			new EasyTouch.TouchDownHandler(OnTouchDown);

		EasyTouch.On_TouchUp -= 
			new EasyTouch.TouchUpHandler(OnTouchUp);

		EasyTouch.On_OverUIElement -= 
 			new EasyTouch.OverUIElementHandler(OnOverUIElement);

		EasyTouch.On_UIElementTouchUp -=
			new EasyTouch.UIElementTouchUpHandler(OnUIElementTouchUp);
	}

	private void OnDestroy()
	{
		EasyTouch.On_TouchDown -= 
			new EasyTouch.TouchDownHandler(OnTouchDown);

		EasyTouch.On_TouchUp -=
			new EasyTouch.TouchUpHandler(OnTouchUp);

		EasyTouch.On_OverUIElement -= 
 			new EasyTouch.OverUIElementHandler(OnOverUIElement);

		EasyTouch.On_UIElementTouchUp -=
			new EasyTouch.UIElementTouchUpHandler(OnUIElementTouchUp);
	}

	public override void Awake()
	{
		base.Awake();

		View = GetComponentInParent<OZPlayerView>();

		GameObject goTempPrefab = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>
			("OZ/Prefabs/UI/", 
			 "TouchPointerUI", 
			 ResourceManager.CacheLifeTime.None);

		_goTouchPointerUI = Instantiate(goTempPrefab) as GameObject;
		// The marker is a root object of its own, so it survives scene loads independently of the
		// player.
		DontDestroyOnLoad(_goTouchPointerUI);

		_animTouchPointerUI = _goTouchPointerUI.GetComponent<Animator>();
	}

	private void OnTouchDown(Gesture gesture)
	{
		if (gesture.pickedObject != null)
		{
			// This is set for a picked object on any layer, and it is cleared only when touch-up
			// takes its skip branch.
			_isTouchDownOverPickableLayer = true;
		}
	}

	private void OnOverUIElement(Gesture gesture)
	{
		_isOverUIElement = true;
	}

	private void OnUIElementTouchUp(Gesture gesture)
	{
		_isOverUIElement = false;
	}

	private void OnTouchUp(Gesture gesture)
	{
		// Unlike touch-down, the release counts only for a picked object on the layer named
		// "Minigame".
		bool isUPOverPickableLayer = gesture.pickedObject != null && 
			System.String.Equals(LayerMask.LayerToName(gesture.pickedObject.layer), 
				"Minigame");

		// For example, pressing on a picked object and releasing over empty ground skips the move,
		// while pressing on empty ground and releasing anywhere falls through.
		if (_isOverUIElement || 
			(_isTouchDownOverPickableLayer && !isUPOverPickableLayer))
		{
			_isOverUIElement = false;
			_isTouchDownOverPickableLayer = false;
			//제스쳐 게임으로 넘어가는 길목(Button OnClick)에서 드래그를 지속 시키지 않고 Touh Up이 일어나서 
			//마우스 커서 위치의 World Position으로 이동(드래그)을 시작하는 것만 제외시켜줌
			return;
		}

		if (OZPlayer.IsControllable == false)
		{
			return;
		}

        Vector3 v3MousePos = Camera.main.ScreenToWorldPoint(gesture.position);

        // Vector2.Distance uses only x and y, so the z from the camera conversion does not affect
        // the minimum-distance check.
        float distance = Vector2.Distance(transform.position, v3MousePos);
        if (distance < OZPlayer.MinMoveDistance)
		{
			return;
		}

		// The marker gets z 0, while the move target keeps the z returned by the camera
		// conversion.
		ShowTouchPointerUI(new Vector3(v3MousePos.x, v3MousePos.y, 0));

		StartCoroutine((View as OZPlayerView).Move(v3MousePos));
	}

	public void ShowTouchPointerUI(Vector3 targetPos)
	{
		_goTouchPointerUI.transform.position = targetPos;

		// Resetting the opposite trigger first stops a still-pending Hidden from firing after
		// Show; CloseTouchPointerUI does the reverse.
		_animTouchPointerUI.ResetTrigger("Hidden");
		_animTouchPointerUI.SetTrigger("Show");
	}

	public void CloseTouchPointerUI()
	{
		_animTouchPointerUI.ResetTrigger("Show");
		_animTouchPointerUI.SetTrigger("Hidden");
	}
}
