/*
 * Keeps a registry of StatusUICharacterViewModel instances in an injected view model manager.
 * Initialize casts the incoming model and hands it to InitializeStatusUICharacter, which adds it
 * to the manager; DisposingViewModel removes it again, so the manager holds only models that have
 * not been disposed. CreateStatusUICharacter asks the base controller for a model under a fresh
 * GUID, and CreateEmpty supplies the bare instance tied to this controller's event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the status screen's character view models; they bind no commands.
/// </summary>
public class StatusUICharacterControllerBase : uFrame.MVVM.Controller {

    private uFrame.MVVM.IViewModelManager _StatusUICharacterViewModelManager;

    public StatusUICharacterControllerBase() {

    }

    [Inject(@"StatusUICharacter")]
    public uFrame.MVVM.IViewModelManager StatusUICharacterViewModelManager {
        get {
            return this._StatusUICharacterViewModelManager;
        }
        set {
            this._StatusUICharacterViewModelManager = value;
        }
    }

    public IEnumerable<StatusUICharacterViewModel> StatusUICharacterViewModels {
        get {
            // OfType is deferred, so each enumeration reflects the manager's contents at that
            // moment.
            return this.StatusUICharacterViewModelManager.OfType<StatusUICharacterViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The explicit cast throws InvalidCastException if a model of another type arrives here.
        this.InitializeStatusUICharacter(((StatusUICharacterViewModel)(viewModel)));
    }

    public virtual StatusUICharacterViewModel CreateStatusUICharacter() {
        return ((StatusUICharacterViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new StatusUICharacterViewModel(this.EventAggregator);
    }

    public virtual void InitializeStatusUICharacter(StatusUICharacterViewModel viewModel) {
        this.StatusUICharacterViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.StatusUICharacterViewModelManager.Remove(viewModel);
    }

}
