using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Serialization;

/// <summary>
/// View model of the IAP shop popup. Adds no state or commands; all of it comes from
/// BasePopupUIViewModel.
/// </summary>
public class IAPShopUIViewModelBase : BasePopupUIViewModel {
    
    public IAPShopUIViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
