/*
 * A partial command carrying one string id, illustId, with no validation of its contents.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public partial class ShowIllustCommand : ShowIllustCommandBase
{
}

public class ShowIllustCommandBase
{
	private string _illustId;
	
	public string illustId
	{
		get { return _illustId; }
		set { _illustId = value; }
	}
}
