/*
 * An event that pushes or pops a UI layer; DeviceKeyControlService pushes Callback on Push, pops
 * on any other type, and calls the top callback on Escape.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM.Services;
using ozlib;
using uFrame.MVVM;

//@Event
public partial class UIDepthChangeEvent : UIDepthChangeEventBase
{
}

public class UIDepthChangeEventBase
{
	private UIDepthChangeType _UIDepthChangeType;
	
	public UIDepthChangeType UIDepthChangeType
	{
		get { return _UIDepthChangeType; }
		set { _UIDepthChangeType = value; }
	}
	
	private UnityEngine.Events.UnityAction _Callback;
	
	public UnityEngine.Events.UnityAction Callback
	{
		get { return _Callback; }
		set { _Callback = value; }
	}
}
