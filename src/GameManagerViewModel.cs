using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Adds nothing; every member comes from GameManagerViewModelBase.
/// </summary>
public class GameManagerViewModel : GameManagerViewModelBase
{
    public GameManagerViewModel(IEventAggregator aggregator)
        : base(aggregator)
    {
    }
}
