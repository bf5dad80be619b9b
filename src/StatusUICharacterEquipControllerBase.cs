/*
 * Keeps a registry of StatusUICharacterEquipViewModel instances in an injected view model manager.
 * Initialize casts the model and passes it to InitializeStatusUICharacterEquip, which adds it to
 * the manager, and DisposingViewModel removes it, so registration lasts from initialization to
 * disposal. CreateStatusUICharacterEquip requests a model from the base controller under a new
 * GUID, while CreateEmpty builds the bare instance bound to this controller's event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the status screen's equipment view models; they bind no commands.
/// </summary>
public class StatusUICharacterEquipControllerBase : uFrame.MVVM.Controller {

    private uFrame.MVVM.IViewModelManager _StatusUICharacterEquipViewModelManager;

    public StatusUICharacterEquipControllerBase() {

    }

    [Inject(@"StatusUICharacterEquip")]
    public uFrame.MVVM.IViewModelManager StatusUICharacterEquipViewModelManager {
        get {
            return this._StatusUICharacterEquipViewModelManager;
        }
        set {
            this._StatusUICharacterEquipViewModelManager = value;
        }
    }

    public IEnumerable<StatusUICharacterEquipViewModel> StatusUICharacterEquipViewModels {
        get {
            // Deferred filter: the result is recomputed from the manager each time it is
            // enumerated.
            return this.StatusUICharacterEquipViewModelManager.OfType<StatusUICharacterEquipViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Throws InvalidCastException when the model is not a StatusUICharacterEquipViewModel.
        this.InitializeStatusUICharacterEquip(((StatusUICharacterEquipViewModel)(viewModel)));
    }

    public virtual StatusUICharacterEquipViewModel CreateStatusUICharacterEquip() {
        // Each call uses a new GUID string, so two created models never share an identifier.
        return ((StatusUICharacterEquipViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new StatusUICharacterEquipViewModel(this.EventAggregator);
    }

    public virtual void InitializeStatusUICharacterEquip(StatusUICharacterEquipViewModel viewModel) {
        this.StatusUICharacterEquipViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.StatusUICharacterEquipViewModelManager.Remove(viewModel);
    }

}
