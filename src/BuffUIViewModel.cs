/*
 * Defines the buff view model in two parts. The generated base forwards Bind, Read, Write,
 * FillCommands and FillProperties to BaseUIViewModel unchanged. The partial concrete class is what
 * BuffUIControllerBase builds in CreateEmpty.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Buff navigation needles. IsActive tells whether any needle is shown.
/// </summary>
public class BuffUIViewModelBase : BaseUIViewModel
{
    public BuffUIViewModelBase(IEventAggregator aggregator) : base(aggregator)
    {
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Adds nothing to the stream, so it holds only what the base chain writes.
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

public partial class BuffUIViewModel : BuffUIViewModelBase
{
    public BuffUIViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
