/*
 * Controller for LevelSelectionDebugUIViewModel, derived from BaseDebugUIController. Initialize
 * casts each view model and registers it in the manager injected under "LevelSelectionDebugUI",
 * and DisposingViewModel removes it. CreateLevelSelectionDebugUI asks the base Create for one
 * under a fresh GUID identifier. CreateEmpty builds the concrete type with this controller's event
 * aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class LevelSelectionDebugUIControllerBase : BaseDebugUIController {
    
    private uFrame.MVVM.IViewModelManager _LevelSelectionDebugUIViewModelManager;
    
    public LevelSelectionDebugUIControllerBase() {
        
    }
    
    [Inject(@"LevelSelectionDebugUI")]
    public uFrame.MVVM.IViewModelManager LevelSelectionDebugUIViewModelManager {
        get {
            return this._LevelSelectionDebugUIViewModelManager;
        }
        set {
            this._LevelSelectionDebugUIViewModelManager = value;
        }
    }
    
    public IEnumerable<LevelSelectionDebugUIViewModel> LevelSelectionDebugUIViewModels {
        get {
            // OfType throws ArgumentNullException if the manager was not injected.
            return this.LevelSelectionDebugUIViewModelManager.OfType<LevelSelectionDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeLevelSelectionDebugUI(((LevelSelectionDebugUIViewModel)(viewModel)));
    }
    
    public virtual LevelSelectionDebugUIViewModel CreateLevelSelectionDebugUI() {
        return ((LevelSelectionDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new LevelSelectionDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeLevelSelectionDebugUI(LevelSelectionDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.LevelSelectionDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // The base runs first and then the entry is removed, so a disposed view model no longer
        // shows up in LevelSelectionDebugUIViewModels.
        this.LevelSelectionDebugUIViewModelManager.Remove(viewModel);
    }
}
