using uFrame.MVVM;
using uFrame.Kernel;

/// <summary>
/// Adds nothing; behavior comes from IAPShopUIViewModelBase and its popup base.
/// </summary>
public class IAPShopUIViewModel : IAPShopUIViewModelBase {
    
    public IAPShopUIViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
