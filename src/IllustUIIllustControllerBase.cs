/*
 * Keeps a registry of IllustUIIllustViewModel instances in the manager injected under
 * "IllustUIIllust". InitializeIllustUIIllust adds each initialised view model, DisposingViewModel
 * removes it, and no commands are wired. When this controller is injected,
 * IllustUIController.LoadIllustUI calls CreateIllustUIIllust once for each list entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the illustration view models; they bind no commands.
/// </summary>
public class IllustUIIllustControllerBase : uFrame.MVVM.Controller {

    private uFrame.MVVM.IViewModelManager _IllustUIIllustViewModelManager;

    public IllustUIIllustControllerBase() {

    }

    [Inject(@"IllustUIIllust")]
    public uFrame.MVVM.IViewModelManager IllustUIIllustViewModelManager {
        get {
            return this._IllustUIIllustViewModelManager;
        }
        set {
            this._IllustUIIllustViewModelManager = value;
        }
    }

    public IEnumerable<IllustUIIllustViewModel> IllustUIIllustViewModels {
        get {
            return this.IllustUIIllustViewModelManager.OfType<IllustUIIllustViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Throws InvalidCastException if given any other view model type.
        this.InitializeIllustUIIllust(((IllustUIIllustViewModel)(viewModel)));
    }

    /// <summary>
    /// Called by IllustUIController.LoadIllustUI; its fallback, which constructs the view model
    /// directly, does not go through here.
    /// </summary>
    public virtual IllustUIIllustViewModel CreateIllustUIIllust() {
        return ((IllustUIIllustViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new IllustUIIllustViewModel(this.EventAggregator);
    }

    public virtual void InitializeIllustUIIllust(IllustUIIllustViewModel viewModel) {
        this.IllustUIIllustViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.IllustUIIllustViewModelManager.Remove(viewModel);
    }

}
