/*
 * Panel controller for buff models, derived straight from BaseUIController. The BaseUI base wires
 * the signals and lists each model before this class adds it to the manager injected as "BuffUI".
 * Buff models skip the popup layer, so they never enter the BasePopupUI manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the buff needle view models; only the base UI commands apply.
/// </summary>
public class BuffUIControllerBase : BaseUIController {

    private uFrame.MVVM.IViewModelManager _BuffUIViewModelManager;

    public BuffUIControllerBase() {

    }

    [Inject(@"BuffUI")]
    public uFrame.MVVM.IViewModelManager BuffUIViewModelManager {
        get {
            return this._BuffUIViewModelManager;
        }
        set {
            this._BuffUIViewModelManager = value;
        }
    }

    public IEnumerable<BuffUIViewModel> BuffUIViewModels {
        get {
            return this.BuffUIViewModelManager.OfType<BuffUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws for a model that is not a BuffUIViewModel; CreateEmpty below builds one.
        this.InitializeBuffUI(((BuffUIViewModel)(viewModel)));
    }

    public virtual BuffUIViewModel CreateBuffUI() {
        return ((BuffUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new BuffUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeBuffUI(BuffUIViewModel viewModel) {
        this.BuffUIViewModelManager.Add(viewModel);
    }

    /// <summary>
    /// Calls the base first, so the model leaves the BaseUI manager before the BuffUI one.
    /// </summary>
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BuffUIViewModelManager.Remove(viewModel);
    }

}
