/*
 * Keeps a registry of system message view models. Initialize casts the view model and
 * InitializeSystemMessageUI adds it to the injected manager, and DisposingViewModel removes it
 * after the base disposing step. CreateSystemMessageUI makes one under a fresh GUID identifier,
 * and CreateEmpty builds a bare instance on the controller's event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the system message panel; the panel commands come from BaseUIController.
/// </summary>
public class SystemMessageUIControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _SystemMessageUIViewModelManager;
    
    public SystemMessageUIControllerBase() {
        
    }
    
    [Inject(@"SystemMessageUI")]
    public uFrame.MVVM.IViewModelManager SystemMessageUIViewModelManager {
        get {
            return this._SystemMessageUIViewModelManager;
        }
        set {
            this._SystemMessageUIViewModelManager = value;
        }
    }
    
    public IEnumerable<SystemMessageUIViewModel> SystemMessageUIViewModels {
        get {
            return this.SystemMessageUIViewModelManager.OfType<SystemMessageUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeSystemMessageUI(((SystemMessageUIViewModel)(viewModel)));
    }
    
    public virtual SystemMessageUIViewModel CreateSystemMessageUI() {
        return ((SystemMessageUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new SystemMessageUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeSystemMessageUI(SystemMessageUIViewModel viewModel) {
        // The manager is injected by the name "SystemMessageUI", so it must be registered before
        // any view model reaches this point.
        this.SystemMessageUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // The base step runs first, and the removal follows it.
        this.SystemMessageUIViewModelManager.Remove(viewModel);
    }
}
