/*
 * A partial command that selects a popup by PredefinedModalPopup value instead of spelling out its
 * text and callbacks.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public partial class ShowPredefinedModalPopupCommand : ShowPredefinedModalPopupCommandBase
{
}

public class ShowPredefinedModalPopupCommandBase
{
	private PredefinedModalPopup _predefinedPopup;
	
	public PredefinedModalPopup predefinedPopup
	{
		get { return _predefinedPopup; }
		set { _predefinedPopup = value; }
	}
}
