/*
 * Supplies the rule behind the base class's computed IsOnEvent flag.
 */
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

public class EventManagerViewModel : EventManagerViewModelBase
{
    public EventManagerViewModel(IEventAggregator aggregator)
        : base(aggregator)
    {
    }

    /// <summary>
    /// True exactly while CurEventInfo is non-null.
    /// </summary>
    public override bool ComputeIsOnEvent()
    {
        return CurEventInfo != null;
    }
}
