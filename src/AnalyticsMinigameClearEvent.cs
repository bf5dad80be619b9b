/*
 * An event payload describing a cleared minigame: its name, an integer clear timespan and a
 * failure count, each a plain get/set property with no validation, defaulting to zero or null.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public class AnalyticsMinigameClearEvent : AnalyticsMinigameClearEventBase
{
}

public class AnalyticsMinigameClearEventBase
{
	private string _gameName;
	
	public string gameName
	{
		get { return _gameName; }
		set { _gameName = value; }
	}
	
	private int _clearTimespan;
	
	public int clearTimespan
	{
		get { return _clearTimespan; }
		set { _clearTimespan = value; }
	}
	
	private int _failCount;
	
	public int failCount
	{
		get { return _failCount; }
		set { _failCount = value; }
	}
}
