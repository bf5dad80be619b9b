/*
 * A command describing an effect to spawn: the object name to give the instance, the prefab name
 * under DirectionFx, a position FxService remaps, whether it starts active, and a loop delay
 * handed to its looper.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class GenerateFxCommand : GenerateFxCommandBase
{
}

public class GenerateFxCommandBase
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
	
	private Vector3 _position;
	
	public Vector3 position
	{
		get { return _position; }
		set { _position = value; }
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
