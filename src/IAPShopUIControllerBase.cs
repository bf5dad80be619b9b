/*
 * Registers each IAP shop popup view model in a manager injected under the name IAPShopUI during
 * Initialize, and removes it in DisposingViewModel. In both cases the popup base controller does
 * its own work first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the shop popup's view models; only the base popup commands apply.
/// </summary>
public class IAPShopUIControllerBase : BasePopupUIController {

    private uFrame.MVVM.IViewModelManager _IAPShopUIViewModelManager;

    public IAPShopUIControllerBase() {

    }

    /// <summary>
    /// Set by injection. Until then, IAPShopUIViewModels, Initialize and DisposingViewModel would
    /// dereference null.
    /// </summary>
    [Inject(@"IAPShopUI")]
    public uFrame.MVVM.IViewModelManager IAPShopUIViewModelManager {
        get {
            return this._IAPShopUIViewModelManager;
        }
        set {
            this._IAPShopUIViewModelManager = value;
        }
    }

    public IEnumerable<IAPShopUIViewModel> IAPShopUIViewModels {
        get {
            return this.IAPShopUIViewModelManager.OfType<IAPShopUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The direct cast throws for any model that is not an IAPShopUIViewModel.
        this.InitializeIAPShopUI(((IAPShopUIViewModel)(viewModel)));
    }

    public virtual IAPShopUIViewModel CreateIAPShopUI() {
        return ((IAPShopUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        // Builds the model with this controller's event aggregator. Unlike CreateIAPShopUI, it
        // assigns no identifier.
        return new IAPShopUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeIAPShopUI(IAPShopUIViewModel viewModel) {
        this.IAPShopUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.IAPShopUIViewModelManager.Remove(viewModel);
    }

}
