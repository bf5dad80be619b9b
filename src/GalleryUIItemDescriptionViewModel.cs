/// <summary>
/// Holds the reactive state of one gallery item description: a text string, an unlocked flag and a
/// gold reward amount, each wrapped in a uFrame P&lt;T&gt; observable that Bind creates. The plain
/// text, unlocked and rewardGold accessors read and write the Value of those wrappers, so Bind must
/// run before any of them is used and before Read. Until then the backing fields are null and any
/// access throws NullReferenceException. Read and Write persist unlocked and rewardGold by name but
/// leave text out of serialization, and FillProperties exposes all three wrappers to the framework.
/// </summary>
public class GalleryUIItemDescriptionViewModelBase : uFrame.MVVM.ViewModel
{
    
        private uFrame.MVVM.P<string> _textProperty;
    
        private uFrame.MVVM.P<bool> _unlockedProperty;
    
        private uFrame.MVVM.P<int> _rewardGoldProperty;
    
        public GalleryUIItemDescriptionViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
    public virtual uFrame.MVVM.P<string> textProperty
    {
        get
        {
            return _textProperty;
        }
        set
        {
            _textProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.P<bool> unlockedProperty
    {
        get
        {
            return _unlockedProperty;
        }
        set
        {
            _unlockedProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.P<int> rewardGoldProperty
    {
        get
        {
            return _rewardGoldProperty;
        }
        set
        {
            _rewardGoldProperty = value;
        }
    }
    
    /// <summary>
    /// Unwraps textProperty on each call, so if a new wrapper is assigned through textProperty's
    /// setter, this accessor follows it.
    /// </summary>
    public virtual string text
    {
        get
        {
            return this.textProperty.Value;
        }
        set
        {
            this.textProperty.Value = value;
        }
    }
    
    public virtual bool unlocked
    {
        get
        {
            return this.unlockedProperty.Value;
        }
        set
        {
            this.unlockedProperty.Value = value;
        }
    }
    
    public virtual int rewardGold
    {
        get
        {
            return this.rewardGoldProperty.Value;
        }
        set
        {
            this.rewardGoldProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Each wrapper gets this view model as owner and a name equal to its accessor; for
        // unlocked and rewardGold the same strings are the keys that Read and Write use.
        _textProperty = new uFrame.MVVM.P<string>(this, "text");
        _unlockedProperty = new uFrame.MVVM.P<bool>(this, "unlocked");
        _rewardGoldProperty = new uFrame.MVVM.P<int>(this, "rewardGold");
    }
    
    /// <summary>
    /// Assigns through the accessors, so the wrappers from Bind must already exist; text keeps
    /// whatever value it had, because no key for it is read.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.unlocked = stream.DeserializeBool("unlocked");
        this.rewardGold = stream.DeserializeInt("rewardGold");
    }
    
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeBool("unlocked", this.unlocked);
        stream.SerializeInt("rewardGold", this.rewardGold);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All three scalars pass false for every flag, unlike the collection entries in the other
        // view models.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_textProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_unlockedProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_rewardGoldProperty, false, false, false, false));
    }
}
/// <summary>
/// Concrete type with no members of its own; it only forwards the aggregator to the base.
/// </summary>
public class GalleryUIItemDescriptionViewModel : GalleryUIItemDescriptionViewModelBase
{
    public GalleryUIItemDescriptionViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
}
