using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Minigame overlay (messages, timer, goal count). Adds nothing to BaseUIViewModel; the view drives itself from the minigame commands.
/// </summary>
public class MinigameUIViewModelBase : BaseUIViewModel
{
    public MinigameUIViewModelBase(IEventAggregator aggregator) : base(aggregator)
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

public partial class MinigameUIViewModel : MinigameUIViewModelBase
{
    public MinigameUIViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
