/// <summary>
/// Holds three observable collections for the status screen: two of booleans and one of strings.
/// Bind creates them, and nothing else in this class fills them or relates them to one another.
/// Read and Write add nothing to what the base does, so none of the three is serialized here.
/// </summary>
public class StatusUIStatusViewModelBase : uFrame.MVVM.ViewModel
{
    
        private uFrame.MVVM.ModelCollection<bool> _unlockList;
    
        private uFrame.MVVM.ModelCollection<bool> _newUnlockList;
    
        private uFrame.MVVM.ModelCollection<string> _statusKeys;
    
        public StatusUIStatusViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
    public virtual uFrame.MVVM.ModelCollection<bool> unlockList
    {
        get
        {
            return _unlockList;
        }
        set
        {
            _unlockList = value;
        }
    }
    
    public virtual uFrame.MVVM.ModelCollection<bool> newUnlockList
    {
        get
        {
            return _newUnlockList;
        }
        set
        {
            _newUnlockList = value;
        }
    }
    
    public virtual uFrame.MVVM.ModelCollection<string> statusKeys
    {
        get
        {
            return _statusKeys;
        }
        set
        {
            _statusKeys = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // The collections exist only after Bind; before it, the accessors return null.
        _unlockList = new uFrame.MVVM.ModelCollection<bool>(this, "unlockList");
        _newUnlockList = new uFrame.MVVM.ModelCollection<bool>(this, "newUnlockList");
        _statusKeys = new uFrame.MVVM.ModelCollection<string>(this, "statusKeys");
    }
    
    /// <summary>
    /// Only base state is read, so the collections keep their current contents after a read.
    /// </summary>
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
        // These collections pass false as the first flag and true as the second, unlike the
        // view-model collections elsewhere, which pass true for both.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_unlockList, false, true, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_newUnlockList, false, true, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_statusKeys, false, true, false, false));
    }
}
public class StatusUIStatusViewModel : StatusUIStatusViewModelBase
{
    public StatusUIStatusViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
}
