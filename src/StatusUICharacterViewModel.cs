/// <summary>
/// Represents one character on the status screen: a name, an unlocked flag and an observable
/// collection of StatusUICharacterEquipViewModel slots. Bind creates the two P&lt;T&gt; wrappers
/// and the collection, and the plain accessors go through them, so Bind must come before any access
/// and before Read. The unlocked flag is serialized on every stream, but the equipment list only on
/// deep streams. The name is not serialized.
/// </summary>
public class StatusUICharacterViewModelBase : uFrame.MVVM.ViewModel
{
    
        private uFrame.MVVM.P<string> _charNameProperty;
    
        private uFrame.MVVM.P<bool> _unlockedProperty;
    
        private uFrame.MVVM.ModelCollection<StatusUICharacterEquipViewModel> _equipItemList;
    
        public StatusUICharacterViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
    public virtual uFrame.MVVM.P<string> charNameProperty
    {
        get
        {
            return _charNameProperty;
        }
        set
        {
            _charNameProperty = value;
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
    
    public virtual string charName
    {
        get
        {
            return this.charNameProperty.Value;
        }
        set
        {
            this.charNameProperty.Value = value;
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
    
    public virtual uFrame.MVVM.ModelCollection<StatusUICharacterEquipViewModel> equipItemList
    {
        get
        {
            return _equipItemList;
        }
        set
        {
            _equipItemList = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        _charNameProperty = new uFrame.MVVM.P<string>(this, "charName");
        _unlockedProperty = new uFrame.MVVM.P<bool>(this, "unlocked");
        _equipItemList = new uFrame.MVVM.ModelCollection<StatusUICharacterEquipViewModel>(this, "equipItemList");
    }
    
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // The flag is read on every stream, before the deep-only check, so a shallow read still
        // restores it.
        this.unlocked = stream.DeserializeBool("unlocked");
        if (stream.DeepSerialize)
        {
            // Clearing before AddRange makes the read replace the slots rather than add to them;
            // on a shallow stream the existing slots stay as they were.
            this.equipItemList.Clear();
                    this.equipItemList.AddRange(stream.DeserializeObjectArray<StatusUICharacterEquipViewModel>("equipItemList"));
        }
    }
    
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // The flag is written ahead of the deep check, mirroring the order in Read.
        stream.SerializeBool("unlocked", this.unlocked);
        if (stream.DeepSerialize)
        {
            stream.SerializeArray<StatusUICharacterEquipViewModel>("equipItemList", this.equipItemList);
        }
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_charNameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_unlockedProperty, false, false, false, false));
        // As with the other collections here, the equipment list is registered with its first two
        // flags true, while the name and the flag pass false for all four.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_equipItemList, true, true, false, false));
    }
}
public class StatusUICharacterViewModel : StatusUICharacterViewModelBase
{
    public StatusUICharacterViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
}
