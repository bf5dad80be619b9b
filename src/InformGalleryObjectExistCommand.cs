/*
 * A command carrying one boolean, state, which reads false unless the sender sets it.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class InformGalleryObjectExistCommand : InformGalleryObjectExistCommandBase
{
}

public class InformGalleryObjectExistCommandBase
{
	private bool _state;
	
	public bool state
	{
		get { return _state; }
		set { _state = value; }
	}
}
