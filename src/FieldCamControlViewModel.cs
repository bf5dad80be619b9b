using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Field camera control (skybox, fades, rain). Holds no state; the view on the main camera does the work.
/// </summary>
public class FieldCamControlViewModelBase : uFrame.MVVM.ViewModel
{
    public FieldCamControlViewModelBase(IEventAggregator aggregator) : base(aggregator)
    {
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}

public partial class FieldCamControlViewModel : FieldCamControlViewModelBase
{
    public FieldCamControlViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
