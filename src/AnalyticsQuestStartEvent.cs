/*
 * An event payload pairing a quest's full name with an integer timespan, laid out the same way as
 * the quest-end event.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public class AnalyticsQuestStartEvent : AnalyticsQuestStartEventBase
{
}

public class AnalyticsQuestStartEventBase
{
	private string _questFullName;
	
	public string questFullName
	{
		get { return _questFullName; }
		set { _questFullName = value; }
	}
	
	private int _timespan;
	
	public int timespan
	{
		get { return _timespan; }
		set { _timespan = value; }
	}
}
