/*
 * A command pairing a MinigameGoalCommand value with an integer; in the base's setter, value is
 * the implicit parameter, not the property.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Command
public class SetMinigameGoalCommand : SetMinigameGoalCommandBase
{
}

public class SetMinigameGoalCommandBase
{
	private MinigameGoalCommand _controlCommand;
	
	public MinigameGoalCommand controlCommand
	{
		get { return _controlCommand; }
		set { _controlCommand = value; }
	}
	
	private int _value;
	
	public int value
	{
		get { return _value; }
		set { _value = value; }
	}
}
