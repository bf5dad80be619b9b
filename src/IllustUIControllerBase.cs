/*
 * Connects each IllustUIViewModel's four commands to this controller and keeps a registry of live
 * instances. Initialize casts the view model and calls InitializeIllustUI, which points each
 * command's Action at a handler and adds the view model to the injected manager.
 * DisposingViewModel removes it again. Each handler takes the command's Sender with as and passes
 * it to a virtual method that is empty here, so the behaviour comes from IllustUIController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Wires the illustration popup's commands to the handlers IllustUIController overrides.
/// </summary>
public class IllustUIControllerBase : BasePopupUIController {

    private uFrame.MVVM.IViewModelManager _IllustUIViewModelManager;

    public IllustUIControllerBase() {

    }

    [Inject(@"IllustUI")]
    public uFrame.MVVM.IViewModelManager IllustUIViewModelManager {
        get {
            return this._IllustUIViewModelManager;
        }
        set {
            this._IllustUIViewModelManager = value;
        }
    }

    /// <summary>
    /// Yields only the IllustUIViewModel entries of the manager; if injection never set the
    /// manager, OfType throws ArgumentNullException.
    /// </summary>
    public IEnumerable<IllustUIViewModel> IllustUIViewModels {
        get {
            return this.IllustUIViewModelManager.OfType<IllustUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for any other view model type, so this controller
        // must only receive IllustUIViewModel instances.
        this.InitializeIllustUI(((IllustUIViewModel)(viewModel)));
    }

    public virtual IllustUIViewModel CreateIllustUI() {
        // A fresh GUID string is the identifier, so each call asks for a new one.
        return ((IllustUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new IllustUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeIllustUI(IllustUIViewModel viewModel) {
        // The actions are set before the view model is registered, and IllustUIController's
        // override calls this first and only then fills the list.
        viewModel.UnlockIllust.Action = UnlockIllustHandler;
        viewModel.LoadIllustUI.Action = LoadIllustUIHandler;
        viewModel.SaveIllustUI.Action = SaveIllustUIHandler;
        viewModel.ReloadIllustUI.Action = ReloadIllustUIHandler;
        this.IllustUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.IllustUIViewModelManager.Remove(viewModel);
    }

    public virtual void UnlockIllust(IllustUIViewModel viewModel, string arg) {

    }

    public virtual void UnlockIllustHandler(UnlockIllustCommand command) {
        // If Sender is not an IllustUIViewModel, as gives null, and
        // IllustUIController.UnlockIllust then returns without changing anything.
        this.UnlockIllust((command.Sender as IllustUIViewModel), command.Argument);
    }

    public virtual void LoadIllustUI(IllustUIViewModel viewModel) {

    }

    public virtual void LoadIllustUIHandler(LoadIllustUICommand command) {
        this.LoadIllustUI((command.Sender as IllustUIViewModel));
    }

    public virtual void SaveIllustUI(IllustUIViewModel viewModel) {

    }

    public virtual void SaveIllustUIHandler(SaveIllustUICommand command) {
        this.SaveIllustUI((command.Sender as IllustUIViewModel));
    }

    public virtual void ReloadIllustUI(IllustUIViewModel viewModel) {

    }

    public virtual void ReloadIllustUIHandler(ReloadIllustUICommand command) {
        this.ReloadIllustUI((command.Sender as IllustUIViewModel));
    }

}
