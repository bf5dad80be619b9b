/*
 * A command carrying one boolean, Active, which reads false unless the sender sets it.
 */
using UnityEngine;
using ozlib;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.UI;
using UniRx;

//@Command
public class SetFocusingSandWitchBtnActiveCommand : SetFocusingSandWitchBtnActiveCommandBase
{

}

public class SetFocusingSandWitchBtnActiveCommandBase
{
	private bool _Active;
	
	public bool Active
	{
		get { return _Active; }
		set { _Active = value; }
	}
}
