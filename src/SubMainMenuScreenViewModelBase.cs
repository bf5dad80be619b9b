using uFrame.MVVM;

/// <summary>
/// Shared base of the main menu screens (menu, illustration gallery, credit). It adds nothing to
/// BaseUIViewModel: IsActive, the binding flag and Show, Hide, Hidden and Close come from there.
/// </summary>
public class SubMainMenuScreenViewModelBase : BaseUIViewModel {
    
    public SubMainMenuScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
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
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
