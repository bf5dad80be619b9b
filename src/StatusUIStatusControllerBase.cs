/*
 * Keeps a registry of StatusUIStatusViewModel instances in an injected view model manager.
 * Initialize casts the model and calls InitializeStatusUIStatus, which adds it to the manager, and
 * DisposingViewModel removes it when the model is disposed. CreateStatusUIStatus asks the base
 * controller for a model under a fresh GUID, and CreateEmpty returns the bare instance tied to
 * this controller's event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the status screen's status view models; they bind no commands.
/// </summary>
public class StatusUIStatusControllerBase : uFrame.MVVM.Controller {

    private uFrame.MVVM.IViewModelManager _StatusUIStatusViewModelManager;

    public StatusUIStatusControllerBase() {

    }

    [Inject(@"StatusUIStatus")]
    public uFrame.MVVM.IViewModelManager StatusUIStatusViewModelManager {
        get {
            return this._StatusUIStatusViewModelManager;
        }
        set {
            this._StatusUIStatusViewModelManager = value;
        }
    }

    public IEnumerable<StatusUIStatusViewModel> StatusUIStatusViewModels {
        get {
            // OfType is deferred, so the result always reflects the manager's current contents.
            return this.StatusUIStatusViewModelManager.OfType<StatusUIStatusViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for a model of any other type.
        this.InitializeStatusUIStatus(((StatusUIStatusViewModel)(viewModel)));
    }

    public virtual StatusUIStatusViewModel CreateStatusUIStatus() {
        // Each call produces a distinct identifier from a new GUID.
        return ((StatusUIStatusViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new StatusUIStatusViewModel(this.EventAggregator);
    }

    public virtual void InitializeStatusUIStatus(StatusUIStatusViewModel viewModel) {
        this.StatusUIStatusViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.StatusUIStatusViewModelManager.Remove(viewModel);
    }

}
