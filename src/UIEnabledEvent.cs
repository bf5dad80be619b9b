/*
 * An empty event type; publishing it is the whole signal.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public partial class UIEnabledEvent : UIEnabledEventBase
{
}

public class UIEnabledEventBase
{
}
