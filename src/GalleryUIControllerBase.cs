/*
 * Manages the gallery popup view models. It creates each one under a fresh GUID identifier and
 * wires its load, save, reload and unlock commands to handler methods. It keeps every initialized
 * view model in an injected manager until disposal. Each handler takes the sending view model from
 * its command and forwards it to a virtual method that does nothing here, so overriding those
 * methods is what gives the commands an effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class GalleryUIControllerBase : BasePopupUIController {
    
    private uFrame.MVVM.IViewModelManager _GalleryUIViewModelManager;
    
    public GalleryUIControllerBase() {
        
    }
    
    /// <summary>
    /// The container fills this from the registration named GalleryUI. Initialization, disposal and
    /// the query below all use it, so it must be set before any view model is initialized.
    /// </summary>
    [Inject(@"GalleryUI")]
    public uFrame.MVVM.IViewModelManager GalleryUIViewModelManager {
        get {
            return this._GalleryUIViewModelManager;
        }
        set {
            this._GalleryUIViewModelManager = value;
        }
    }
    
    public IEnumerable<GalleryUIViewModel> GalleryUIViewModels {
        get {
            // OfType skips manager entries that are not GalleryUIViewModel and is evaluated again
            // on each enumeration.
            return this.GalleryUIViewModelManager.OfType<GalleryUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a hard cast, so a view model of another type throws InvalidCastException after
        // base initialization has already run.
        this.InitializeGalleryUI(((GalleryUIViewModel)(viewModel)));
    }
    
    public virtual GalleryUIViewModel CreateGalleryUI() {
        return ((GalleryUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GalleryUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGalleryUI(GalleryUIViewModel viewModel) {
        // Until this runs, none of the four commands has an action, so they must not fire before
        // initialization.
        viewModel.LoadGalleryUI.Action = LoadGalleryUIHandler;
        viewModel.SaveGalleryUI.Action = SaveGalleryUIHandler;
        viewModel.ReloadGalleryUI.Action = ReloadGalleryUIHandler;
        viewModel.UnlockGallery.Action = UnlockGalleryHandler;
        this.GalleryUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.GalleryUIViewModelManager.Remove(viewModel);
    }
    
    public virtual void LoadGalleryUI(GalleryUIViewModel viewModel) {
        
    }
    
    public virtual void SaveGalleryUI(GalleryUIViewModel viewModel) {
        
    }
    
    public virtual void ReloadGalleryUI(GalleryUIViewModel viewModel) {
        
    }
    
    public virtual void LoadGalleryUIHandler(LoadGalleryUICommand command) {
        // If Sender is not a GalleryUIViewModel, as yields null and that null is passed on. The
        // save and reload handlers behave the same way.
        this.LoadGalleryUI((command.Sender as GalleryUIViewModel));
    }
    
    public virtual void SaveGalleryUIHandler(SaveGalleryUICommand command) {
        this.SaveGalleryUI((command.Sender as GalleryUIViewModel));
    }
    
    public virtual void ReloadGalleryUIHandler(ReloadGalleryUICommand command) {
        this.ReloadGalleryUI((command.Sender as GalleryUIViewModel));
    }
    
    public virtual void UnlockGalleryHandler(UnlockGalleryCommand command) {
        // Unlike the other three handlers, this one also forwards the command itself, so an
        // override can read what it carries.
        this.UnlockGallery((command.Sender as GalleryUIViewModel), command);
    }
    
    public virtual void UnlockGallery(GalleryUIViewModel viewModel, UnlockGalleryCommand arg) {
        
    }
}
