/*
 * A command that carries two parameterless System.Action callbacks, one named for the ads-enabled
 * case and one for the ads-disabled case; either may be left null.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class CheckNoAdPurchaseCommand : CheckNoAdPurchaseCommandBase
{
}

public class CheckNoAdPurchaseCommandBase
{
	private System.Action _adEnabledCallback;
	
	public System.Action adEnabledCallback
	{
		get { return _adEnabledCallback; }
		set { _adEnabledCallback = value; }
	}
	
	private System.Action _adDisabledCallback;
	
	public System.Action adDisabledCallback
	{
		get { return _adDisabledCallback; }
		set { _adDisabledCallback = value; }
	}
}
