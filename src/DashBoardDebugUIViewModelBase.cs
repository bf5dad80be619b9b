using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

/// <summary>
/// Debug tab view model for DashBoard. It adds no state, commands or properties of its own; every override only calls BaseDebugUIViewModel. It can be held in DebugUIRootViewModel.Collections.
/// </summary>
public class DashBoardDebugUIViewModelBase : BaseDebugUIViewModel
{
    public DashBoardDebugUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
    
    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
    }
    
    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
