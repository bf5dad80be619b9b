/*
 * Like the positional effect command but with a target GameObject instead of a position; FxService
 * parents the effect to it, names it from name, and applies loopDelay only when the particle
 * system does not loop.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class GenerateFxToTargetCommand : GenerateFxToTargetCommandBase
{
}

public class GenerateFxToTargetCommandBase
{
	private string _name;
	
	public string name
	{
		get { return _name; }
		set { _name = value; }
	}
	
	private string _fxName;
	
	public string fxName
	{
		get { return _fxName; }
		set { _fxName = value; }
	}
	
	private GameObject _targetObject;
	
	public GameObject targetObject
	{
		get { return _targetObject; }
		set { _targetObject = value; }
	}
	
	private bool _playOnAwake;
	
	public bool playOnAwake
	{
		get { return _playOnAwake; }
		set { _playOnAwake = value; }
	}

	private float _loopDelay;
	
	public float loopDelay
	{
		get { return _loopDelay; }
		set { _loopDelay = value; }
	}
}
