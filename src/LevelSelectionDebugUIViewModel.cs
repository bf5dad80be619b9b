/*
 * Concrete level selection debug view model; it only forwards the event aggregator to its base.
 */
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

public class LevelSelectionDebugUIViewModel : LevelSelectionDebugUIViewModelBase
{
    public LevelSelectionDebugUIViewModel(uFrame.Kernel.IEventAggregator aggregator)
        : base(aggregator)
    {
    }
}
