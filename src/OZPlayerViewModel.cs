using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// This class is used to contains the logic for the 'OZPlayer' viewmodel.  ViewModels are used for databinding, they can accept/receive events from the view, as well as commands from the controllers.
/// </summary>
public partial class OZPlayerViewModel : OZPlayerViewModelBase {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aggregator">The event aggregator which is used by the internals for pub/sub</param>
    public OZPlayerViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }

    /// <summary>
    /// The player takes taps while neither a forced block (tutorial) nor a status block (event,
    /// popup, level change) holds.
    /// </summary>
    public override bool ComputeIsControllable() {
        return !ForceBlockControl && !BlockControl;
    }
}
