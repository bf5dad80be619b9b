/*
 * Story review popup view model. The base class overrides Bind, Read, Write, FillCommands and
 * FillProperties only to call BasePopupUIViewModel, so serialization, commands and properties are
 * all inherited. The partial class adds only a constructor that passes the event aggregator up.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// Story review popup (chapters, quests, stone dialogues). Adds nothing to BasePopupUIViewModel.
/// </summary>
public class StoryReviewUIViewModelBase : BasePopupUIViewModel
{
    public StoryReviewUIViewModelBase(IEventAggregator aggregator) : base(aggregator)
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

public partial class StoryReviewUIViewModel : StoryReviewUIViewModelBase
{
    public StoryReviewUIViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
