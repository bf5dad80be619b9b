/*
 * Ending panel view model that adds no properties, commands or serialized data of its own: each
 * override only calls BaseUIViewModel, and the partial EndingUIViewModel is the concrete type the
 * controller builds.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Ending scene panel. Adds nothing to BaseUIViewModel.
/// </summary>
public class EndingUIViewModelBase : BaseUIViewModel
{
    public EndingUIViewModelBase(IEventAggregator aggregator) : base(aggregator)
    {
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Read and Write pass the stream straight to the base, so the saved form is exactly
    /// BaseUIViewModel's.
    /// </summary>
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

public partial class EndingUIViewModel : EndingUIViewModelBase
{
    public EndingUIViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
