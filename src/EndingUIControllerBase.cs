/*
 * Keeps the registry of ending panel view models: Initialize casts each model and adds it to the
 * injected "EndingUI" manager, and DisposingViewModel removes it again, so EndingUIViewModels
 * lists only models that are initialized and not yet disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the ending panel's view models; only the base UI commands apply.
/// </summary>
public class EndingUIControllerBase : BaseUIController {

    private uFrame.MVVM.IViewModelManager _EndingUIViewModelManager;

    public EndingUIControllerBase() {

    }

    /// <summary>
    /// Filled by the container under the name "EndingUI"; every member below that touches the
    /// manager needs it set first.
    /// </summary>
    [Inject(@"EndingUI")]
    public uFrame.MVVM.IViewModelManager EndingUIViewModelManager {
        get {
            return this._EndingUIViewModelManager;
        }
        set {
            this._EndingUIViewModelManager = value;
        }
    }

    public IEnumerable<EndingUIViewModel> EndingUIViewModels {
        get {
            return this.EndingUIViewModelManager.OfType<EndingUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeEndingUI(((EndingUIViewModel)(viewModel)));
    }

    public virtual EndingUIViewModel CreateEndingUI() {
        // A new GUID string is the identifier on each call, so no two calls ask for the same one;
        // the cast throws if Create returns another model type.
        return ((EndingUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new EndingUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeEndingUI(EndingUIViewModel viewModel) {
        this.EndingUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.EndingUIViewModelManager.Remove(viewModel);
    }

}
