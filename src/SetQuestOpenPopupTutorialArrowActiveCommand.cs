/*
 * A command with one boolean, Active, that reads false unless the sender sets it.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class SetQuestOpenPopupTutorialArrowActiveCommand : SetQuestOpenPopupTutorialArrowActiveCommandBase
{
}

public class SetQuestOpenPopupTutorialArrowActiveCommandBase
{
	private bool _Active;
	
	public bool Active
	{
		get { return _Active; }
		set { _Active = value; }
	}
}
