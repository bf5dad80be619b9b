/*
 * Keeps GameMessageUI view models in a manager injected under the name GameMessageUI, adding each
 * one on Initialize and removing it on DisposingViewModel. Models are created either through
 * Create with a new GUID identifier, or through CreateEmpty with the controller's event
 * aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the game message list; the panel commands come from BaseUIController.
/// </summary>
public class GameMessageUIControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _GameMessageUIViewModelManager;
    
    public GameMessageUIControllerBase() {
        
    }
    
    [Inject(@"GameMessageUI")]
    public uFrame.MVVM.IViewModelManager GameMessageUIViewModelManager {
        get {
            return this._GameMessageUIViewModelManager;
        }
        set {
            this._GameMessageUIViewModelManager = value;
        }
    }
    
    public IEnumerable<GameMessageUIViewModel> GameMessageUIViewModels {
        get {
            // OfType filters lazily, so each enumeration reflects what the manager holds at that
            // moment and skips other model types.
            return this.GameMessageUIViewModelManager.OfType<GameMessageUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Runs after the base initialization. A model that is not a GameMessageUIViewModel makes
        // this cast throw.
        this.InitializeGameMessageUI(((GameMessageUIViewModel)(viewModel)));
    }
    
    public virtual GameMessageUIViewModel CreateGameMessageUI() {
        return ((GameMessageUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GameMessageUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGameMessageUI(GameMessageUIViewModel viewModel) {
        this.GameMessageUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.GameMessageUIViewModelManager.Remove(viewModel);
    }
}
