/*
 * Keeps illustration gallery screen view models in a manager injected under the name
 * IllustGalleryScreen. Initialize casts the model and adds it, DisposingViewModel removes it, and
 * both run the SubMainMenuScreenController versions first. CreateIllustGalleryScreen makes a model
 * through Create with a new GUID identifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the main-menu illustration gallery screens; Close comes from the base UI controller and IllustGalleryScreenController overrides it.
/// </summary>
public class IllustGalleryScreenControllerBase : SubMainMenuScreenController {

    private uFrame.MVVM.IViewModelManager _IllustGalleryScreenViewModelManager;

    public IllustGalleryScreenControllerBase() {

    }

    /// <summary>
    /// Null until the container injects it; every member below that touches the manager depends on
    /// that.
    /// </summary>
    [Inject(@"IllustGalleryScreen")]
    public uFrame.MVVM.IViewModelManager IllustGalleryScreenViewModelManager {
        get {
            return this._IllustGalleryScreenViewModelManager;
        }
        set {
            this._IllustGalleryScreenViewModelManager = value;
        }
    }

    public IEnumerable<IllustGalleryScreenViewModel> IllustGalleryScreenViewModels {
        get {
            return this.IllustGalleryScreenViewModelManager.OfType<IllustGalleryScreenViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeIllustGalleryScreen(((IllustGalleryScreenViewModel)(viewModel)));
    }

    public virtual IllustGalleryScreenViewModel CreateIllustGalleryScreen() {
        return ((IllustGalleryScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        // Passes this controller's event aggregator to the new model, so the model shares it.
        return new IllustGalleryScreenViewModel(this.EventAggregator);
    }

    public virtual void InitializeIllustGalleryScreen(IllustGalleryScreenViewModel viewModel) {
        this.IllustGalleryScreenViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // Runs after the base disposal, so the model leaves this manager last.
        this.IllustGalleryScreenViewModelManager.Remove(viewModel);
    }

}
