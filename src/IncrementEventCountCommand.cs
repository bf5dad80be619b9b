/*
 * A command pairing a string event id with an unsigned count; being uint, the count cannot be
 * negative.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class IncrementEventCountCommand : IncrementEventCountCommandBase
{

}

public class IncrementEventCountCommandBase
{
	private string _EventId;
	
	public string EventId
	{
		get { return _EventId; }
		set { _EventId = value; }
	}
	
	private uint _count;
	
	public uint count
	{
		get { return _count; }
		set { _count = value; }
	}
}
