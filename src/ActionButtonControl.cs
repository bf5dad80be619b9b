using System;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The HUD's action button: a press runs the action that the closest target registered with
/// RegisterActionButtonEventCommand (the gold box, WaitPlayerAction). A change of the closest
/// target drops the action, so a target that is no longer closest is not triggered.
/// </summary>
[RequireComponent(typeof(Button))]
public class ActionButtonControl : MonoBehaviour {

	#region fields & properties
	private UnityAction _actionEvent;
	private IDisposable _closestTargetHook;
	private IDisposable _registerHook;
	#endregion

	#region Main Methods
	void Awake()
	{
		GetComponent<Button>().onClick.AddListener(OnActionButtonClicked);
		_closestTargetHook = uFrameKernel.Instance.OnEvent<ClosestTargetInTriggerBoxChangedEvent>().Subscribe(_ => _actionEvent = null);
		_registerHook = uFrameKernel.Instance.OnEvent<RegisterActionButtonEventCommand>().Subscribe(a => _actionEvent = a.ActionEvent);
	}

	void OnDestroy()
	{
		_closestTargetHook.Dispose();
		_registerHook.Dispose();
	}

	public void OnActionButtonClicked()
	{
		if (_actionEvent != null) _actionEvent();
	}
	#endregion
}
