/*
 * A command carrying success and failure callbacks as System.Action; either may be null, so any
 * caller invoking them must check first.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class ShowAdCommand : ShowAdCommandBase
{
}

public class ShowAdCommandBase
{
	private System.Action _successCallback;
	
	public System.Action successCallback
	{
		get { return _successCallback; }
		set { _successCallback = value; }
	}
	
	private System.Action _failureCallback;
	
	public System.Action failureCallback
	{
		get { return _failureCallback; }
		set { _failureCallback = value; }
	}
}
