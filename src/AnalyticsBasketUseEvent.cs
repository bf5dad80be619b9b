/*
 * An empty event type; subscribers react to its publication alone, with no data.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public class AnalyticsBasketUseEvent : AnalyticsBasketUseEventBase
{
}

public class AnalyticsBasketUseEventBase
{
}
