/*
 * A command carrying a single free-form message string; no format or allowed values are enforced
 * here.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class MinigameMessageCommand : MinigameMessageCommandBase
{
}

public class MinigameMessageCommandBase
{
	private string _message;
	
	public string message
	{
		get { return _message; }
		set { _message = value; }
	}
}
