/*
 * Concrete intro root view model; it only passes the event aggregator to its base.
 */
using uFrame.MVVM;

public class IntroSceneRootViewModel : IntroSceneRootViewModelBase {
    
    public IntroSceneRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
