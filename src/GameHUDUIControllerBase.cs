/*
 * Creates, registers and tracks HUD view models and connects their ShowVirtualJoystick command to
 * an overridable method. Initialize casts the model, wires the command's action, then adds the
 * model to the injected manager; DisposingViewModel removes it again. When the command fires, its
 * sender is passed to ShowVirtualJoystick, which does nothing here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the HUD: besides the panel commands of BaseUIController it routes
/// ShowVirtualJoystick to the virtual method below.
/// </summary>
public class GameHUDUIControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _GameHUDUIViewModelManager;
    
    public GameHUDUIControllerBase() {
        
    }
    
    [Inject(@"GameHUDUI")]
    public uFrame.MVVM.IViewModelManager GameHUDUIViewModelManager {
        get {
            return this._GameHUDUIViewModelManager;
        }
        set {
            this._GameHUDUIViewModelManager = value;
        }
    }
    
    public IEnumerable<GameHUDUIViewModel> GameHUDUIViewModels {
        get {
            return this.GameHUDUIViewModelManager.OfType<GameHUDUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The direct cast throws if a view model of another type is passed in.
        this.InitializeGameHUDUI(((GameHUDUIViewModel)(viewModel)));
    }
    
    public virtual GameHUDUIViewModel CreateGameHUDUI() {
        // A fresh GUID string serves as the identifier, so each call asks for a view model under a
        // new identifier.
        return ((GameHUDUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GameHUDUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGameHUDUI(GameHUDUIViewModel viewModel) {
        viewModel.ShowVirtualJoystick.Action = this.ShowVirtualJoystickHandler;
        this.GameHUDUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.GameHUDUIViewModelManager.Remove(viewModel);
    }
    
    public virtual void ShowVirtualJoystick(GameHUDUIViewModel viewModel) {
    }
    
    public virtual void ShowVirtualJoystickHandler(ShowVirtualJoystickCommand command) {
        // The as cast passes null when the sender is not a HUD view model.
        this.ShowVirtualJoystick((command.Sender as GameHUDUIViewModel));
    }
}
