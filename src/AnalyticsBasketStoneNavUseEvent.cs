/*
 * An event payload carrying one string, the last quest's full name, stored through a plain get/set
 * property.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public class AnalyticsBasketStoneNavUseEvent : AnalyticsBasketStoneNavUseEventBase
{
}

public class AnalyticsBasketStoneNavUseEventBase
{
	private string _LastQuestFullName;
	
	public string LastQuestFullName
	{
		get { return _LastQuestFullName; }
		set { _LastQuestFullName = value; }
	}
}
