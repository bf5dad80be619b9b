/*
 * Keeps HudDebugUI view models in a manager injected under the name HudDebugUI. Each model is
 * added after the base initialization and removed when it is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Extends BaseDebugUIController, so Initialize and DisposingViewModel call into it before touching
/// this controller's own manager.
/// </summary>
public class HudDebugUIControllerBase : BaseDebugUIController {
    
    private uFrame.MVVM.IViewModelManager _HudDebugUIViewModelManager;
    
    public HudDebugUIControllerBase() {
        
    }
    
    [Inject(@"HudDebugUI")]
    public uFrame.MVVM.IViewModelManager HudDebugUIViewModelManager {
        get {
            return this._HudDebugUIViewModelManager;
        }
        set {
            this._HudDebugUIViewModelManager = value;
        }
    }
    
    public IEnumerable<HudDebugUIViewModel> HudDebugUIViewModels {
        get {
            // OfType skips any model in the manager that is not a HudDebugUIViewModel, and it is
            // evaluated again on each enumeration.
            return this.HudDebugUIViewModelManager.OfType<HudDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeHudDebugUI(((HudDebugUIViewModel)(viewModel)));
    }
    
    public virtual HudDebugUIViewModel CreateHudDebugUI() {
        // Create is given a new GUID string, so each call gets a fresh identifier.
        return ((HudDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new HudDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeHudDebugUI(HudDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.HudDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.HudDebugUIViewModelManager.Remove(viewModel);
    }
}
