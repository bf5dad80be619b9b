/*
 * Tracks gallery item view models. It creates them under a fresh GUID identifier, adds each
 * initialized one to an injected manager and removes it again during disposal. It also receives
 * the gallery popup view model by injection, though no code in this class reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class GalleryUIItemControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _GalleryUIItemViewModelManager;
    
    private GalleryUIViewModel _GalleryUI;
    
    public GalleryUIItemControllerBase() {
        
    }
    
    [Inject(@"GalleryUIItem")]
    public uFrame.MVVM.IViewModelManager GalleryUIItemViewModelManager {
        get {
            return this._GalleryUIItemViewModelManager;
        }
        set {
            this._GalleryUIItemViewModelManager = value;
        }
    }
    
    /// <summary>
    /// This is injected under GalleryUI, the same name the gallery controller uses for its view
    /// model manager, but here the type is the view model itself.
    /// </summary>
    [Inject(@"GalleryUI")]
    public GalleryUIViewModel GalleryUI {
        get {
            return this._GalleryUI;
        }
        set {
            this._GalleryUI = value;
        }
    }
    
    public IEnumerable<GalleryUIItemViewModel> GalleryUIItemViewModels {
        get {
            return this.GalleryUIItemViewModelManager.OfType<GalleryUIItemViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model that is not a GalleryUIItemViewModel throws InvalidCastException here.
        this.InitializeGalleryUIItem(((GalleryUIItemViewModel)(viewModel)));
    }
    
    public virtual GalleryUIItemViewModel CreateGalleryUIItem() {
        // Each call passes a new GUID string, so two calls never share an identifier. The result
        // is cast to the item type.
        return ((GalleryUIItemViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GalleryUIItemViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGalleryUIItem(GalleryUIItemViewModel viewModel) {
        this.GalleryUIItemViewModelManager.Add(viewModel);
    }
    
    /// <summary>
    /// Base disposal runs first, then the view model leaves the manager, so GalleryUIItemViewModels
    /// no longer yields it.
    /// </summary>
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.GalleryUIItemViewModelManager.Remove(viewModel);
    }
}
