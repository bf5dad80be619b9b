/*
 * Third layer of the panel controller chain. A basket model passing through Initialize is wired
 * and listed by BaseUIControllerBase, then listed by BasePopupUIControllerBase, and finally added
 * to the manager injected as "BasketUI". DisposingViewModel removes it from the BaseUI,
 * BasePopupUI and BasketUI managers in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the basket popup's view models; only the base popup commands apply.
/// </summary>
public class BasketUIControllerBase : BasePopupUIController {

    private uFrame.MVVM.IViewModelManager _BasketUIViewModelManager;

    public BasketUIControllerBase() {

    }

    [Inject(@"BasketUI")]
    public uFrame.MVVM.IViewModelManager BasketUIViewModelManager {
        get {
            return this._BasketUIViewModelManager;
        }
        set {
            this._BasketUIViewModelManager = value;
        }
    }

    /// <summary>
    /// Enumerated lazily, so it reflects the manager's current contents each time.
    /// </summary>
    public IEnumerable<BasketUIViewModel> BasketUIViewModels {
        get {
            return this.BasketUIViewModelManager.OfType<BasketUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBasketUI(((BasketUIViewModel)(viewModel)));
    }

    public virtual BasketUIViewModel CreateBasketUI() {
        return ((BasketUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        // Builds a BasketUIViewModel, which passes the BaseUIViewModel, BasePopupUIViewModel and
        // BasketUIViewModel casts made down the Initialize chain.
        return new BasketUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeBasketUI(BasketUIViewModel viewModel) {
        this.BasketUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BasketUIViewModelManager.Remove(viewModel);
    }

}
