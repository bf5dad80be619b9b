/*
 * Keeps the debug panel's view models in a manager injected under the name "BaseDebugUI".
 * Initialize first runs the inherited BaseUIController setup, then adds the view model.
 * DisposingViewModel removes it after the base handling, and BaseDebugUIViewModels filters the
 * manager to that type. CreateBaseDebugUI calls Create with a new GUID string, while CreateEmpty
 * builds an instance on the controller's EventAggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class BaseDebugUIControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _BaseDebugUIViewModelManager;
    
    public BaseDebugUIControllerBase() {
        
    }
    
    [Inject(@"BaseDebugUI")]
    public uFrame.MVVM.IViewModelManager BaseDebugUIViewModelManager {
        get {
            return this._BaseDebugUIViewModelManager;
        }
        set {
            this._BaseDebugUIViewModelManager = value;
        }
    }
    
    public IEnumerable<BaseDebugUIViewModel> BaseDebugUIViewModels {
        get {
            // This throws while the manager is still null, before injection.
            return this.BaseDebugUIViewModelManager.OfType<BaseDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws unless the view model is a BaseDebugUIViewModel or derives from one.
        this.InitializeBaseDebugUI(((BaseDebugUIViewModel)(viewModel)));
    }
    
    public virtual BaseDebugUIViewModel CreateBaseDebugUI() {
        return ((BaseDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new BaseDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeBaseDebugUI(BaseDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.BaseDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BaseDebugUIViewModelManager.Remove(viewModel);
    }
}
