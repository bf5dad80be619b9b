/*
 * A partial command for a one-button popup: description text, the confirm button's label and the
 * UnityAction run on confirm, which stays null if unset. It is a reduced form of the full modal
 * popup command.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public partial class ShowSingleModalPopupCommand : ShowSingleModalPopupCommandBase
{
}

public class ShowSingleModalPopupCommandBase
{
	private string _description;
	
	public string description
	{
		get { return _description; }
		set { _description = value; }
	}
	
	private string _confirmDescription;
	
	public string confirmDescription
	{
		get { return _confirmDescription; }
		set { _confirmDescription = value; }
	}
	
	private UnityEngine.Events.UnityAction _confirmCallback;
	
	public UnityEngine.Events.UnityAction confirmCallback
	{
		get { return _confirmCallback; }
		set { _confirmCallback = value; }
	}
}
