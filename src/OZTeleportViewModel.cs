using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// This class is used to contains the logic for the 'OZTeleport' viewmodel.  ViewModels are used for databinding, they can accept/receive events from the view, as well as commands from the controllers.
/// </summary>
public partial class OZTeleportViewModel : OZTeleportViewModelBase {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aggregator">The event aggregator which is used by the internals for pub/sub</param>
    public OZTeleportViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
