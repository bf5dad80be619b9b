/*
 * Keeps pause menu view models in the manager injected under "PauseUI": Initialize casts each view
 * model and registers it, DisposingViewModel unregisters it after the base cleanup, and
 * PauseUIViewModels reads that registry back. No commands are bound here; the panel behaviour
 * comes from the base controllers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the pause menu; the panel commands come from BaseUIController.
/// </summary>
public class PauseUIControllerBase : BasePopupUIController {
    
    private uFrame.MVVM.IViewModelManager _PauseUIViewModelManager;
    
    public PauseUIControllerBase() {
        
    }
    
    [Inject(@"PauseUI")]
    public uFrame.MVVM.IViewModelManager PauseUIViewModelManager {
        get {
            return this._PauseUIViewModelManager;
        }
        set {
            this._PauseUIViewModelManager = value;
        }
    }
    
    /// <summary>
    /// OfType is deferred, so each enumeration sees the view models registered at that moment.
    /// </summary>
    public IEnumerable<PauseUIViewModel> PauseUIViewModels {
        get {
            return this.PauseUIViewModelManager.OfType<PauseUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of any other type makes this cast throw InvalidCastException.
        this.InitializePauseUI(((PauseUIViewModel)(viewModel)));
    }
    
    public virtual PauseUIViewModel CreatePauseUI() {
        return ((PauseUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new PauseUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializePauseUI(PauseUIViewModel viewModel) {
        this.PauseUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.PauseUIViewModelManager.Remove(viewModel);
    }
}
