/*
 * A command naming an effect object and a control word; FxService matches ObjectName against
 * effect names and acts only on "play" or "stop".
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class ControlFxCommand : ControlFxCommandBase
{
}

public class ControlFxCommandBase
{
	private string _ObjectName;
	
	public string ObjectName
	{
		get { return _ObjectName; }
		set { _ObjectName = value; }
	}
	
	private string _controlCommand;
	
	public string controlCommand
	{
		get { return _controlCommand; }
		set { _controlCommand = value; }
	}
}
