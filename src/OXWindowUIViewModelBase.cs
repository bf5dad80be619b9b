using System.Collections.Generic;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// View model of the OK / Cancel window (portal and quest confirmation). It adds nothing to the
/// popup base; the texts and callbacks come with the show commands.
/// </summary>
public class OXWindowUIViewModelBase : BasePopupUIViewModel
{
    public OXWindowUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
            base(aggregator)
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

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
