/*
 * Defines the basket popup view model in two parts. The generated base forwards every override to
 * BasePopupUIViewModel unchanged. The partial concrete class is what BasketUIControllerBase builds
 * in CreateEmpty.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Basket picker popup. Adds nothing to BasePopupUIViewModel; the view keeps the active buff.
/// </summary>
public class BasketUIViewModelBase : BasePopupUIViewModel
{
    public BasketUIViewModelBase(IEventAggregator aggregator) : base(aggregator)
    {
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Adds nothing to the stream, so the stream holds only what the base chain reads and writes.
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

public partial class BasketUIViewModel : BasketUIViewModelBase
{
    public BasketUIViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
