/*
 * Declares the gallery screen view model in two layers: a base class whose overrides only forward
 * to SubMainMenuScreenViewModel, and a partial concrete class that only passes the aggregator on.
 * Serialization, commands and properties therefore all come from the sub-menu base.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Main-menu illustration gallery screen. Adds nothing to SubMainMenuScreenViewModel; Close comes from the base UI model.
/// </summary>
public class IllustGalleryScreenViewModelBase : SubMainMenuScreenViewModel
{
    public IllustGalleryScreenViewModelBase(IEventAggregator aggregator) : base(aggregator)
    {
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Reads and writes exactly what the base does, so saved data matches that of a plain
    /// SubMainMenuScreenViewModel.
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

public partial class IllustGalleryScreenViewModel : IllustGalleryScreenViewModelBase
{
    public IllustGalleryScreenViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
