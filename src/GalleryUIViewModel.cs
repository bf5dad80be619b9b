using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;
using UnityEngine;

/// <summary>
/// Gallery popup state: item name, illustration file, hint text, selected page and the item list,
/// plus load, save, reload and unlock commands.
/// </summary>
public class GalleryUIViewModelBase : BasePopupUIViewModel {
    
    // IEventAggregator is passed in to the constructor via dependency injection.
    public GalleryUIViewModelBase(IEventAggregator aggregator) : base(aggregator) {
    }
    
    /// <summary>
    /// Stays null until Bind runs, so the plain accessors below throw if used before binding.
    /// </summary>
    private P<string> _galleryItemNameProperty;
    
    private P<string> _illustFileNameProperty;
    
    private P<string> _hintInfoProperty;
    
    private P<int>    _selectedPageProperty;
    
    /// <summary>
    /// Also created in Bind; Read clears it and refills it when the stream is deep.
    /// </summary>
    private ModelCollection<GalleryUIItemViewModel> _GalleryItemList;
    
    private Signal<LoadGalleryUICommand> _LoadGalleryUI;
    
    private Signal<SaveGalleryUICommand> _SaveGalleryUI;
    
    private Signal<ReloadGalleryUICommand> _ReloadGalleryUI;
    
    
    private Signal<UnlockGalleryCommand> _UnlockGallery;

    /// <summary>
    /// Gets or Sets the GalleryItemNameProperty for this ViewModel
    /// </summary>
    public virtual P<string> galleryItemNameProperty {
        get {
            return _galleryItemNameProperty;
        }
        set {
            _galleryItemNameProperty = value;
        }
    }

    /// <summary>
    /// Gets or Sets the IllustFileNameProperty for this ViewModel
    /// </summary>
    public virtual P<string> illustFileNameProperty {
        get {
            return _illustFileNameProperty;
        }
        set {
            _illustFileNameProperty = value;
        }
    }

    /// <summary>
    /// Gets or Sets the HintInfoProperty for this ViewModel
    /// </summary>
    public virtual P<string> hintInfoProperty {
        get {
            return _hintInfoProperty;
        }
        set {
            _hintInfoProperty = value;
        }
    }

    /// <summary>
    /// Gets or Sets the SelectedPageProperty for this ViewModel
    /// </summary>
    public virtual P<int> selectedPageProperty {
        get {
            return _selectedPageProperty;
        }
        set {
            _selectedPageProperty = value;
        }
    }

    /// <summary>
    /// Gets or sets the value of the GalleryItemNameProperty on the underlying ViewModel
    /// </summary>
    public virtual string galleryItemName {
        get {
            // Reads the backing property directly, so this fails with a null reference before
            // Bind.
            return galleryItemNameProperty.Value;
        }
        set {
            galleryItemNameProperty.Value = value;
        }
    }

    /// <summary>
    /// Gets or sets the value of the IllustFileNameProperty on the underlying ViewModel
    /// </summary>
    public virtual string illustFileName {
        get {
            return illustFileNameProperty.Value;
        }
        set {
            illustFileNameProperty.Value = value;
        }
    }

    /// <summary>
    /// Gets or sets the value of the HintInfoProperty on the underlying ViewModel
    /// </summary>
    public virtual string hintInfo {
        get {
            return hintInfoProperty.Value;
        }
        set {
            hintInfoProperty.Value = value;
        }
    }

    /// <summary>
    /// Gets or sets the value of the SelectedPageProperty on the underlying ViewModel
	/// </summary>
    public virtual int selectedPage {
        get {
            // Backed by an int property, so it reads 0 from the time Bind runs until a value is
            // set.
            return selectedPageProperty.Value;
        }
        set {
            selectedPageProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets the GalleryItemList models on this view model.
    /// </summary>
    public virtual ModelCollection<GalleryUIItemViewModel> GalleryItemList {
        get {
            return _GalleryItemList;
        }
        set {
            _GalleryItemList = value;
        }
    }
    
    /// <summary>
    /// Represents the UniRx Signal<Unit> Signal<Unit>LoadGalleryUI that can be subscribed to.
    /// </summary>
    public virtual Signal<LoadGalleryUICommand> LoadGalleryUI {
        get {
            return _LoadGalleryUI;
        }
        set {
            _LoadGalleryUI = value;
        }
    }
    
    /// <summary>
    /// Represents the UniRx Signal<Unit> Signal<Unit>SaveGalleryUI that can be subscribed to.
    /// </summary>
    public virtual Signal<SaveGalleryUICommand> SaveGalleryUI {
        get {
            return _SaveGalleryUI;
        }
        set {
            _SaveGalleryUI = value;
        }
    }
    
    /// <summary>
    /// Represents the UniRx Signal<Unit> Signal<Unit>ReloadGalleryUI that can be subscribed to.
    /// </summary>
    public virtual Signal<ReloadGalleryUICommand> ReloadGalleryUI {
        get {
            return _ReloadGalleryUI;
        }
        set {
            _ReloadGalleryUI = value;
        }
    }

    /// <summary>
    /// Represents the UniRx Signal Signal<UnlockGalleryCommand>UnlockGallery that can be subscribed to.
    /// </summary>
    public virtual Signal<UnlockGalleryCommand> UnlockGallery {
        get {
            return _UnlockGallery;
        }
        set {
            _UnlockGallery = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Signals are created after base.Bind so the base popup bindings exist first; recreating
        // them here drops earlier subscribers.
        LoadGalleryUI = new Signal<LoadGalleryUICommand>(this);
        SaveGalleryUI = new Signal<SaveGalleryUICommand>(this);
        ReloadGalleryUI = new Signal<ReloadGalleryUICommand>(this);
        UnlockGallery = new Signal<UnlockGalleryCommand>(this);
				
        // The name strings must match the names used by Read, Write and the bindings, or values
        // will not line up.
        _galleryItemNameProperty = new P<string>(this, "galleryItemName");
        _illustFileNameProperty = new P<string>(this, "illustFileName");
        _hintInfoProperty = new P<string>(this, "hintInfo");
        _selectedPageProperty = new P<int>(this, "selectedPage");
        _GalleryItemList = new ModelCollection<GalleryUIItemViewModel>(this, "GalleryItemList");
    }
	
    
    /// <summary>
    /// Executes the UniRx Signal<Unit> Signal<Unit>LoadGalleryUI; this will call any method attached to Signal<Unit>LoadGalleryUI.
    /// </summary>
    public virtual void ExecuteLoadGalleryUI() {
        // Each call sends a new command object, so subscribers never share state between calls.
        LoadGalleryUI.OnNext(new LoadGalleryUICommand());
    }

    /// <summary>
    /// Executes the UniRx Signal<Unit> Signal<Unit>SaveGalleryUI; this will call any method attached to Signal<Unit>SaveGalleryUI.
    /// </summary>
    public virtual void ExecuteSaveGalleryUI() {
        SaveGalleryUI.OnNext(new SaveGalleryUICommand());
    }

    /// <summary>
    /// Executes the UniRx Signal<Unit> Signal<Unit>ReloadGalleryUI; this will call any method attached to Signal<Unit>ReloadGalleryUI.
    /// </summary>
    public virtual void ExecuteReloadGalleryUI() {
        ReloadGalleryUI.OnNext(new ReloadGalleryUICommand());
    }

    /// <summary>
    /// Executes the UniRx Signal Signal<UnlockGalleryCommand>UnlockGallery with the specified T  value.
    /// </summary>
    /// <param name='argument'>The T to send to Signal<UnlockGalleryCommand>UnlockGallery </param>
    public virtual void Execute(UnlockGalleryCommand argument) {
        // The argument is sent as given; a null command reaches subscribers unchanged.
        UnlockGallery.OnNext(argument);
    }

    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        // Only selectedPage is stored; item name, illustration file and hint are never serialized
        // and must be rebuilt after loading.
        selectedPage = stream.DeserializeInt("selectedPage");
        if (stream.DeepSerialize) {
            // Clearing first keeps a deep read from appending duplicates to items already loaded.
            GalleryItemList.Clear();
            GalleryItemList.AddRange(stream.DeserializeObjectArray<GalleryUIItemViewModel>("GalleryItemList"));
        }
    }

    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeInt("selectedPage", selectedPage);
        if (stream.DeepSerialize) {
            // Items are written only on deep serialization, matching Read, which reloads them only
            // in that case.
            stream.SerializeArray("GalleryItemList", GalleryItemList);
        }
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // ParameterType void tells command consumers these three take no argument; UnlockGallery
        // needs an UnlockGalleryCommand.
        list.Add(new ViewModelCommandInfo("LoadGalleryUI",LoadGalleryUI) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SaveGalleryUI",SaveGalleryUI) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ReloadGalleryUI",ReloadGalleryUI) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("UnlockGallery",UnlockGallery) { ParameterType = typeof(UnlockGalleryCommand)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_galleryItemNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_illustFileNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_hintInfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_selectedPageProperty, false, false, false, false));
        // Only the item list is flagged as a collection of view models; the scalar properties are
        // flagged false.
        list.Add(new ViewModelPropertyInfo(_GalleryItemList, true, true, false, false));
    }
}

public class GalleryUIViewModel : GalleryUIViewModelBase {
    
    /// <summary>
    /// This class contains custom business logic that will be preserved when designer regenerates code. This file will not be automatically created.
    /// </summary>
    public GalleryUIViewModel(IEventAggregator aggregator) : base(aggregator) { }
}
