/*
 * Concrete panel view model; constructs BaseUIViewModelBase with the event aggregator.
 */
using uFrame.Kernel;
using uFrame.MVVM;

public partial class BaseUIViewModel : BaseUIViewModelBase
{
    public BaseUIViewModel(IEventAggregator aggregator)
        : base(aggregator)
    {
    }
}
