/*
 * Controller base for popups, layered on BaseUIController. Initialize first runs the BaseUI setup,
 * which wires Show, Hide, Hidden and Close and lists the model in the BaseUI manager. It then adds
 * the same model to the manager injected as "BasePopupUI". Disposal unwinds base-first as well, so
 * a popup leaves both managers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class BasePopupUIControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _BasePopupUIViewModelManager;
    
    public BasePopupUIControllerBase() {
        
    }
    
    [Inject(@"BasePopupUI")]
    public uFrame.MVVM.IViewModelManager BasePopupUIViewModelManager {
        get {
            return this._BasePopupUIViewModelManager;
        }
        set {
            this._BasePopupUIViewModelManager = value;
        }
    }
    
    public IEnumerable<BasePopupUIViewModel> BasePopupUIViewModels {
        get {
            return this.BasePopupUIViewModelManager.OfType<BasePopupUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast requires a BasePopupUIViewModel; the BaseUIViewModel cast in the base has
        // already passed, since popups derive from it.
        this.InitializeBasePopupUI(((BasePopupUIViewModel)(viewModel)));
    }
    
    public virtual BasePopupUIViewModel CreateBasePopupUI() {
        return ((BasePopupUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    /// <summary>
    /// Overrides the BaseUI CreateEmpty, so models this controller builds are popups and pass both
    /// casts in Initialize.
    /// </summary>
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new BasePopupUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeBasePopupUI(BasePopupUIViewModel viewModel) {
        // The commands were wired by InitializeBaseUI; a popup only joins its own manager here.
        this.BasePopupUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BasePopupUIViewModelManager.Remove(viewModel);
    }
}
