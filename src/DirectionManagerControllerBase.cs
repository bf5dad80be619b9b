/*
 * Binds the four direction commands of each DirectionManagerViewModel (setup, complete, reset,
 * refresh) to handlers. Each handler takes the command's Sender as the manager, plus the command's
 * Argument where there is one, and passes them to a virtual method. Those methods are empty here,
 * so the behaviour lives in overrides. Initialize wires the commands before it registers the view
 * model in the manager injected under "DirectionManager". The controller also receives the
 * GameManager view model by injection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Controller of the direction manager: binds its direction commands.
/// </summary>
public class DirectionManagerControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _DirectionManagerViewModelManager;
    
    private GameManagerViewModel _GameManager;
    
    public DirectionManagerControllerBase() {
        
    }
    
    [Inject(@"DirectionManager")]
    public uFrame.MVVM.IViewModelManager DirectionManagerViewModelManager {
        get {
            return this._DirectionManagerViewModelManager;
        }
        set {
            this._DirectionManagerViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Unlike the manager above, this injects one view model instance under the "GameManager" key.
    /// </summary>
    [Inject(@"GameManager")]
    public GameManagerViewModel GameManager {
        get {
            return this._GameManager;
        }
        set {
            this._GameManager = value;
        }
    }
    
    public IEnumerable<DirectionManagerViewModel> DirectionManagerViewModels {
        get {
            return this.DirectionManagerViewModelManager.OfType<DirectionManagerViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type throws InvalidCastException here.
        this.InitializeDirectionManager(((DirectionManagerViewModel)(viewModel)));
    }
    
    public virtual DirectionManagerViewModel CreateDirectionManager() {
        return ((DirectionManagerViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new DirectionManagerViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeDirectionManager(DirectionManagerViewModel viewModel) {
        viewModel.SetupDirection.Action = this.SetupDirectionHandler;
        viewModel.CompleteDirection.Action = this.CompleteDirectionHandler;
        viewModel.ResetDirection.Action = this.ResetDirectionHandler;
        viewModel.RefreshDirection.Action = this.RefreshDirectionHandler;
        // Registration follows the wiring, so each manager held here already has its four actions
        // set.
        this.DirectionManagerViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        // Base cleanup runs first, then the view model leaves the manager.
        base.DisposingViewModel(viewModel);
        this.DirectionManagerViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// SetupDirection, CompleteDirection, ResetDirection and RefreshDirection have empty bodies and
    /// are the override points.
    /// </summary>
    public virtual void SetupDirection(DirectionManagerViewModel viewModel, OZEventSerial arg) {
    }
    
    public virtual void CompleteDirection(DirectionManagerViewModel viewModel) {
    }
    
    public virtual void ResetDirection(DirectionManagerViewModel viewModel) {
    }
    
    public virtual void RefreshDirection(DirectionManagerViewModel viewModel, OZDirectionInfo arg) {
    }
    
    public virtual void SetupDirectionHandler(SetupDirectionCommand command) {
        // The command's Argument, an OZEventSerial, is passed on as it is; a Sender of another
        // type becomes null through the "as" cast.
        this.SetupDirection((command.Sender as DirectionManagerViewModel), command.Argument);
    }
    
    public virtual void CompleteDirectionHandler(CompleteDirectionCommand command) {
        // Complete and reset carry no argument and pass only the cast Sender.
        this.CompleteDirection((command.Sender as DirectionManagerViewModel));
    }
    
    public virtual void ResetDirectionHandler(ResetDirectionCommand command) {
        this.ResetDirection((command.Sender as DirectionManagerViewModel));
    }
    
    public virtual void RefreshDirectionHandler(RefreshDirectionCommand command) {
        // Refresh passes on its OZDirectionInfo Argument; a Sender of another type arrives as
        // null.
        this.RefreshDirection((command.Sender as DirectionManagerViewModel), command.Argument);
    }
}
