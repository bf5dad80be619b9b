/*
 * Drives a quest UI. It owns an observable collection of quest-node viewmodels and six
 * parameterless commands for initialising, drawing, refreshing, resetting, completing and a
 * sliding show. Bind must run first because it creates every signal and the collection. Each
 * Execute method publishes a new command through its signal to its subscribers, and FillCommands
 * and FillProperties expose the same members to the framework by name. Serialization carries the
 * node collection only on deep streams.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

public class QuestUIViewModelBase : BaseUIViewModel
{
    /// <summary>
    /// Null until Bind; Read calls Clear on it, so a deep read before Bind throws
    /// NullReferenceException.
    /// </summary>
    private ModelCollection<QuestNodeViewModel> _QuestNodeCollection;
    
    /// <summary>
    /// The six signals below are assigned only in Bind, and their Execute methods use them without
    /// a null check.
    /// </summary>
    private Signal<InitilizeQuestUICommand> _InitilizeQuestUI;

    private Signal<DrawQuestNodeCommand> _DrawQuestNode;

    private Signal<RefreshQuestNodeCommand> _RefreshQuestNode;

    private Signal<ResetQuestNodeCommand> _ResetQuestNode;

    private Signal<CompleteQuestUICommand> _CompleteQuestUI;

    private Signal<SlidingShowCommand> _SlidingShow;
	
    public QuestUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
    
    public virtual ModelCollection<QuestNodeViewModel> QuestNodeCollection
    {
        get
        {
            return _QuestNodeCollection;
        }
        set
        {
            _QuestNodeCollection = value;
        }
    }
    
    public virtual Signal<InitilizeQuestUICommand> InitilizeQuestUI
    {
        get
        {
            return _InitilizeQuestUI;
        }
        set
        {
            _InitilizeQuestUI = value;
        }
    }
    
    public virtual Signal<DrawQuestNodeCommand> DrawQuestNode
    {
        get
        {
            return _DrawQuestNode;
        }
        set
        {
            _DrawQuestNode = value;
        }
    }
    
    public virtual Signal<RefreshQuestNodeCommand> RefreshQuestNode
    {
        get
        {
            return _RefreshQuestNode;
        }
        set
        {
            _RefreshQuestNode = value;
        }
    }
    
    public virtual Signal<ResetQuestNodeCommand> ResetQuestNode
    {
        get
        {
            return _ResetQuestNode;
        }
        set
        {
            _ResetQuestNode = value;
        }
    }
    
    public virtual Signal<CompleteQuestUICommand> CompleteQuestUI
    {
        get
        {
            return _CompleteQuestUI;
        }
        set
        {
            _CompleteQuestUI = value;
        }
    }
    
    public virtual Signal<SlidingShowCommand> SlidingShow
    {
        get
        {
            return _SlidingShow;
        }
        set
        {
            _SlidingShow = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Signals are created before the collection, but nothing in Bind depends on that order,
        // since no step reads another.
        this.InitilizeQuestUI = new uFrame.MVVM.Signal<InitilizeQuestUICommand>(this);
        this.DrawQuestNode = new uFrame.MVVM.Signal<DrawQuestNodeCommand>(this);
        this.RefreshQuestNode = new uFrame.MVVM.Signal<RefreshQuestNodeCommand>(this);
        this.ResetQuestNode = new uFrame.MVVM.Signal<ResetQuestNodeCommand>(this);
        this.CompleteQuestUI = new uFrame.MVVM.Signal<CompleteQuestUICommand>(this);
        this.SlidingShow = new uFrame.MVVM.Signal<SlidingShowCommand>(this);
        // Assigned to the field directly, so an override of the QuestNodeCollection setter is not
        // called here.
        this._QuestNodeCollection = new uFrame.MVVM.ModelCollection<QuestNodeViewModel>(this, "QuestNodeCollection");
    }
    
    /// <summary>
    /// Each call builds a new command, so subscribers never share an instance between calls.
    /// </summary>
    public virtual void ExecuteInitilizeQuestUI()
    {
        InitilizeQuestUI.OnNext(new InitilizeQuestUICommand());
    }
    
    public virtual void ExecuteDrawQuestNode()
    {
        DrawQuestNode.OnNext(new DrawQuestNodeCommand());
    }
    
    public virtual void ExecuteRefreshQuestNode()
    {
        RefreshQuestNode.OnNext(new RefreshQuestNodeCommand());
    }
    
    public virtual void ExecuteResetQuestNode()
    {
        ResetQuestNode.OnNext(new ResetQuestNodeCommand());
    }
    
    public virtual void ExecuteCompleteQuestUI()
    {
        CompleteQuestUI.OnNext(new CompleteQuestUICommand());
    }
    
    public virtual void ExecuteSlidingShow()
    {
        // Like the others, a call before Bind throws NullReferenceException because SlidingShow is
        // still null.
        SlidingShow.OnNext(new SlidingShowCommand());
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // A shallow read leaves the existing nodes in place.
        if (stream.DeepSerialize)
        {
            // Clearing before AddRange makes a deep read replace the nodes; otherwise each read
            // would append another full set.
            QuestNodeCollection.Clear();
            QuestNodeCollection.AddRange(stream.DeserializeObjectArray<QuestNodeViewModel>("QuestNodeCollection"));
        }
    }
    
    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
        {
            // Written under the key Read looks up, and only on deep streams, which keeps the pair
            // symmetric.
            stream.SerializeArray("QuestNodeCollection", QuestNodeCollection);
        }
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // All six register typeof(void) as their parameter type, matching Execute methods that
        // take no argument.
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("InitilizeQuestUI", this.InitilizeQuestUI){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("DrawQuestNode", this.DrawQuestNode){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("RefreshQuestNode", this.RefreshQuestNode){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResetQuestNode", this.ResetQuestNode){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("CompleteQuestUI", this.CompleteQuestUI){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SlidingShow", this.SlidingShow){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Uses the same first-two-flags pattern as the other viewmodel collections in this code.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_QuestNodeCollection, true, true, false, false));
    }
}
