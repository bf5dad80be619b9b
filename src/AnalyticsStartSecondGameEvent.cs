/*
 * An empty event type; publishing it is the whole signal, with no fields.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public class AnalyticsStartSecondGameEvent : AnalyticsStartSecondGameEventBase
{
}

public class AnalyticsStartSecondGameEventBase
{
}
