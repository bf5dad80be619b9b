/*
 * Holds one gallery item's name, localizedName, illustFilename, hintInfo, galleryTag, newUnlock
 * and unlocked values, plus a list of description view models, on top of uFrame's ViewModel base.
 * Bind must run before any typed accessor such as name or unlocked, because those go through
 * backing fields that stay null until Bind creates them. Read and Write persist only the two bool
 * flags, plus the description list when the stream is in deep mode, so the string values are not
 * restored from a stream. FillProperties then registers each backing field with the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;

public class GalleryUIItemViewModelBase : uFrame.MVVM.ViewModel {
    
    /// <summary>
    /// Like every backing field below, this is null until Bind assigns it, and the matching
    /// property setter can later replace it.
    /// </summary>
    private P<string> _nameProperty;
    
    private P<string> _localizedNameProperty;
    
    private P<string> _illustFilenameProperty;
    
    private P<string> _hintInfoProperty;
    
    private P<bool> _newUnlockProperty;
    
    private P<bool> _unlockedProperty;
    
    private P<string> _galleryTagProperty;
    
    private ModelCollection<GalleryUIItemDescriptionViewModel> _descriptionList;
    
    public GalleryUIItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    /// <summary>
    /// Hands out the backing object itself. After a replacement through the setter, name reads and
    /// writes the new object, but FillProperties registers whichever object the field holds when it
    /// runs.
    /// </summary>
    public virtual P<string> nameProperty {
        get {
            return this._nameProperty;
        }
        set {
            this._nameProperty = value;
        }
    }
    
    public virtual P<string> localizedNameProperty {
        get {
            return this._localizedNameProperty;
        }
        set {
            this._localizedNameProperty = value;
        }
    }
    
    public virtual P<string> illustFilenameProperty {
        get {
            return this._illustFilenameProperty;
        }
        set {
            this._illustFilenameProperty = value;
        }
    }
    
    public virtual P<string> hintInfoProperty {
        get {
            return this._hintInfoProperty;
        }
        set {
            this._hintInfoProperty = value;
        }
    }
    
    public virtual P<bool> newUnlockProperty {
        get {
            return this._newUnlockProperty;
        }
        set {
            this._newUnlockProperty = value;
        }
    }
    
    public virtual P<bool> unlockedProperty {
        get {
            return this._unlockedProperty;
        }
        set {
            this._unlockedProperty = value;
        }
    }
    
    public virtual P<string> galleryTagProperty {
        get {
            return this._galleryTagProperty;
        }
        set {
            this._galleryTagProperty = value;
        }
    }
    
    /// <summary>
    /// Works on nameProperty.Value, so it throws NullReferenceException before Bind or after
    /// nameProperty is set to null; the same holds for each typed accessor below.
    /// </summary>
    public virtual string name {
        get {
            return this.nameProperty.Value;
        }
        set {
            this.nameProperty.Value = value;
        }
    }
    
    public virtual string localizedName {
        get {
            return this.localizedNameProperty.Value;
        }
        set {
            this.localizedNameProperty.Value = value;
        }
    }
    
    public virtual string illustFilename {
        get {
            return this.illustFilenameProperty.Value;
        }
        set {
            this.illustFilenameProperty.Value = value;
        }
    }
    
    public virtual string hintInfo {
        get {
            return this.hintInfoProperty.Value;
        }
        set {
            this.hintInfoProperty.Value = value;
        }
    }
    
    public virtual bool newUnlock {
        get {
            return this.newUnlockProperty.Value;
        }
        set {
            this.newUnlockProperty.Value = value;
        }
    }
    
    public virtual bool unlocked {
        get {
            return this.unlockedProperty.Value;
        }
        set {
            this.unlockedProperty.Value = value;
        }
    }
    
    public virtual string galleryTag {
        get {
            return this.galleryTagProperty.Value;
        }
        set {
            this.galleryTagProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Unlike the scalar values, the collection has no separate Value accessor, so callers change
    /// it in place.
    /// </summary>
    public virtual ModelCollection<GalleryUIItemDescriptionViewModel> descriptionList {
        get {
            return this._descriptionList;
        }
        set {
            this._descriptionList = value;
        }
    }
    
    /// <summary>
    /// Calls base.Bind first, then builds a fresh backing object for each value and for the
    /// collection, each named after its public accessor; a second call discards the earlier objects
    /// and anything bound to them.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this._nameProperty = new P<string>(this, "name");
        this._localizedNameProperty = new P<string>(this, "localizedName");
        this._illustFilenameProperty = new P<string>(this, "illustFilename");
        this._hintInfoProperty = new P<string>(this, "hintInfo");
        this._newUnlockProperty = new P<bool>(this, "newUnlock");
        this._unlockedProperty = new P<bool>(this, "unlocked");
        this._galleryTagProperty = new P<string>(this, "galleryTag");
        this._descriptionList = new ModelCollection<GalleryUIItemDescriptionViewModel>(this, "descriptionList");
    }
    
    /// <summary>
    /// Restores the flags under the same keys and in the same order that Write uses, and leaves the
    /// string values as they were.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        this.newUnlock = stream.DeserializeBool("newUnlock");
        this.unlocked = stream.DeserializeBool("unlocked");
        // The list is read only in deep mode. Clear before AddRange makes the contents match the
        // stream: two existing entries plus three read would otherwise give five.
        if (stream.DeepSerialize) {
            this.descriptionList.Clear();
            this.descriptionList.AddRange(stream.DeserializeObjectArray<GalleryUIItemDescriptionViewModel>("descriptionList"));
        }
    }
    
    /// <summary>
    /// These keys must stay identical to the ones in Read, or a flag written here would not be
    /// found when read back.
    /// </summary>
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeBool("newUnlock", this.newUnlock);
        stream.SerializeBool("unlocked", this.unlocked);
        if (stream.DeepSerialize) {
            stream.SerializeArray<GalleryUIItemDescriptionViewModel>("descriptionList", this.descriptionList);
        }
    }
    
    /// <summary>
    /// Adds no commands of its own, so the list holds only what the base class put in.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// Appends one entry per backing field after the base entries; without Bind first, null fields
    /// would be registered.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_nameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_localizedNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_illustFilenameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_hintInfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_newUnlockProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_unlockedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_galleryTagProperty, false, false, false, false));
        // The collection is the only entry registered with its first two flags set to true; every
        // scalar value uses false for all four.
        list.Add(new ViewModelPropertyInfo(_descriptionList, true, true, false, false));
    }
}
