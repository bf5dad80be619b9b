/*
 * Manages gallery item description view models with the same lifecycle as the item controller.
 * Creation uses a GUID string as the identifier. Initialization adds the view model to the
 * injected manager registered as GalleryUIItemDescription, and disposal removes it. The gallery
 * popup view model is injected as well but not used by this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class GalleryUIItemDescriptionControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _GalleryUIItemDescriptionViewModelManager;
    
    private GalleryUIViewModel _GalleryUI;
    
    public GalleryUIItemDescriptionControllerBase() {
        
    }
    
    /// <summary>
    /// Add, Remove and the query below all go through this manager, so it must be injected before
    /// any view model is initialized or disposed.
    /// </summary>
    [Inject(@"GalleryUIItemDescription")]
    public uFrame.MVVM.IViewModelManager GalleryUIItemDescriptionViewModelManager {
        get {
            return this._GalleryUIItemDescriptionViewModelManager;
        }
        set {
            this._GalleryUIItemDescriptionViewModelManager = value;
        }
    }
    
    [Inject(@"GalleryUI")]
    public GalleryUIViewModel GalleryUI {
        get {
            return this._GalleryUI;
        }
        set {
            this._GalleryUI = value;
        }
    }
    
    public IEnumerable<GalleryUIItemDescriptionViewModel> GalleryUIItemDescriptionViewModels {
        get {
            // The result is lazy: entries of other types are dropped, and the manager is read each
            // time the sequence is enumerated.
            return this.GalleryUIItemDescriptionViewModelManager.OfType<GalleryUIItemDescriptionViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws for any other view model type, and then
        // InitializeGalleryUIItemDescription never registers it.
        this.InitializeGalleryUIItemDescription(((GalleryUIItemDescriptionViewModel)(viewModel)));
    }
    
    public virtual GalleryUIItemDescriptionViewModel CreateGalleryUIItemDescription() {
        return ((GalleryUIItemDescriptionViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GalleryUIItemDescriptionViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGalleryUIItemDescription(GalleryUIItemDescriptionViewModel viewModel) {
        // Registration is the only initialization step here; no commands are wired.
        this.GalleryUIItemDescriptionViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // Removal follows base disposal, which keeps the manager's contents matching the view
        // models still alive.
        this.GalleryUIItemDescriptionViewModelManager.Remove(viewModel);
    }
}
