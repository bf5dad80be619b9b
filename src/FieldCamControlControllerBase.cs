/*
 * Keeps the registry of field camera view models: Initialize casts each model and adds it to the
 * injected "FieldCamControl" manager, DisposingViewModel removes it, and FieldCamControlViewModels
 * filters that manager lazily, so it lists the models initialized and not yet disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the field camera view models; they bind no commands.
/// </summary>
public class FieldCamControlControllerBase : uFrame.MVVM.Controller {

    private uFrame.MVVM.IViewModelManager _FieldCamControlViewModelManager;

    public FieldCamControlControllerBase() {

    }

    [Inject(@"FieldCamControl")]
    public uFrame.MVVM.IViewModelManager FieldCamControlViewModelManager {
        get {
            return this._FieldCamControlViewModelManager;
        }
        set {
            this._FieldCamControlViewModelManager = value;
        }
    }

    public IEnumerable<FieldCamControlViewModel> FieldCamControlViewModels {
        get {
            return this.FieldCamControlViewModelManager.OfType<FieldCamControlViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The explicit cast throws InvalidCastException for a model of another type, before it
        // reaches the manager.
        this.InitializeFieldCamControl(((FieldCamControlViewModel)(viewModel)));
    }

    public virtual FieldCamControlViewModel CreateFieldCamControl() {
        // A new GUID string serves as identifier on each call; the cast throws if Create yields a
        // different model type.
        return ((FieldCamControlViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new FieldCamControlViewModel(this.EventAggregator);
    }

    public virtual void InitializeFieldCamControl(FieldCamControlViewModel viewModel) {
        this.FieldCamControlViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.FieldCamControlViewModelManager.Remove(viewModel);
    }

}
