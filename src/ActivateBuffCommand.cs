/*
 * Carries a buff type and a System.DateTime value named duration as a command payload; the derived
 * class adds nothing to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class ActivateBuffCommand : ActivateBuffCommandBase
{

}

public class ActivateBuffCommandBase
{
	private BuffType _buffType;
	
	public BuffType buffType
	{
		get { return _buffType; }
		set { _buffType = value; }
	}
	
	private System.DateTime _duration;
	
	public System.DateTime duration
	{
		get { return _duration; }
		set { _duration = value; }
	}
}
