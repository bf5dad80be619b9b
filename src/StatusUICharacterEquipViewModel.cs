/// <summary>
/// Describes one equipment slot shown for a character on the status screen: keys for the item's
/// name, thumbnail, image and description, and an unlock flag. All five are uFrame P&lt;T&gt;
/// observables created in Bind, and the plain accessors read and write their Value, so none of them
/// may be touched before Bind runs. Only the unlock flag is stored by Write and restored by Read.
/// The four key strings keep whatever value they hold when a stream is read. FillProperties
/// registers all five wrappers with the same flags so that bindings can find them by name.
/// </summary>
public class StatusUICharacterEquipViewModelBase : uFrame.MVVM.ViewModel
{
    
        private uFrame.MVVM.P<string> _itemNameKeyProperty;
    
        private uFrame.MVVM.P<string> _itemThumbnailKeyProperty;
    
        private uFrame.MVVM.P<string> _itemImageKeyProperty;
    
        private uFrame.MVVM.P<bool> _unlockProperty;
    
        private uFrame.MVVM.P<string> _itemDescriptionKeyProperty;
    
        public StatusUICharacterEquipViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
    /// <summary>
    /// The setter replaces the wrapper object itself, and both the itemNameKey accessor and
    /// FillProperties read the field, so both pick up the replacement.
    /// </summary>
    public virtual uFrame.MVVM.P<string> itemNameKeyProperty
    {
        get
        {
            return _itemNameKeyProperty;
        }
        set
        {
            _itemNameKeyProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.P<string> itemThumbnailKeyProperty
    {
        get
        {
            return _itemThumbnailKeyProperty;
        }
        set
        {
            _itemThumbnailKeyProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.P<string> itemImageKeyProperty
    {
        get
        {
            return _itemImageKeyProperty;
        }
        set
        {
            _itemImageKeyProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.P<bool> unlockProperty
    {
        get
        {
            return _unlockProperty;
        }
        set
        {
            _unlockProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.P<string> itemDescriptionKeyProperty
    {
        get
        {
            return _itemDescriptionKeyProperty;
        }
        set
        {
            _itemDescriptionKeyProperty = value;
        }
    }
    
    public virtual string itemNameKey
    {
        get
        {
            return this.itemNameKeyProperty.Value;
        }
        set
        {
            this.itemNameKeyProperty.Value = value;
        }
    }
    
    public virtual string itemThumbnailKey
    {
        get
        {
            return this.itemThumbnailKeyProperty.Value;
        }
        set
        {
            this.itemThumbnailKeyProperty.Value = value;
        }
    }
    
    public virtual string itemImageKey
    {
        get
        {
            return this.itemImageKeyProperty.Value;
        }
        set
        {
            this.itemImageKeyProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This flag is named unlock, while the character and gallery view models use unlocked; the
    /// serialized key is unlock as well.
    /// </summary>
    public virtual bool unlock
    {
        get
        {
            return this.unlockProperty.Value;
        }
        set
        {
            this.unlockProperty.Value = value;
        }
    }
    
    public virtual string itemDescriptionKey
    {
        get
        {
            return this.itemDescriptionKeyProperty.Value;
        }
        set
        {
            this.itemDescriptionKeyProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Each wrapper is named after its accessor; for unlock, the same string is also the key
        // used in serialization.
        _itemNameKeyProperty = new uFrame.MVVM.P<string>(this, "itemNameKey");
        _itemThumbnailKeyProperty = new uFrame.MVVM.P<string>(this, "itemThumbnailKey");
        _itemImageKeyProperty = new uFrame.MVVM.P<string>(this, "itemImageKey");
        _unlockProperty = new uFrame.MVVM.P<bool>(this, "unlock");
        _itemDescriptionKeyProperty = new uFrame.MVVM.P<string>(this, "itemDescriptionKey");
    }
    
    /// <summary>
    /// Reads only the unlock flag, and does so through the accessor, so Bind must already have
    /// created unlockProperty; the four key strings are not read.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.unlock = stream.DeserializeBool("unlock");
    }
    
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Written under the same key that Read uses, so a stream written here restores only this
        // flag.
        stream.SerializeBool("unlock", this.unlock);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The five entries are added in field order, and each passes false for every flag, the
        // same as the other scalar properties in these view models.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_itemNameKeyProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_itemThumbnailKeyProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_itemImageKeyProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_unlockProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_itemDescriptionKeyProperty, false, false, false, false));
    }
}
public class StatusUICharacterEquipViewModel : StatusUICharacterEquipViewModelBase
{
    public StatusUICharacterEquipViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
}
