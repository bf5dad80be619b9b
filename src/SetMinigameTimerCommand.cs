/*
 * A command pairing a float time with a MinigameCategory; the code sets no unit or range for time.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class SetMinigameTimerCommand : SetMinigameTimerCommandBase
{
}

public class SetMinigameTimerCommandBase
{
	private float _time;
	
	public float time
	{
		get { return _time; }
		set { _time = value; }
	}
	
	private MinigameCategory _category;
	
	public MinigameCategory category
	{
		get { return _category; }
		set { _category = value; }
	}
}
