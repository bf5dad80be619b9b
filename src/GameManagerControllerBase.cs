/*
 * Creates, registers and tracks game manager view models and routes their two collection commands
 * to overridable methods. The injected manager receives each initialized model, while a separately
 * injected GameManager property holds one model registered under the same name. Initialize wires
 * ResetCollection and RemoveItemInGameManagerCollection to their handlers and adds the model to
 * the manager; DisposingViewModel removes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Controller of the game manager: binds its collection commands.
/// </summary>
public class GameManagerControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _GameManagerViewModelManager;
    
    private GameManagerViewModel _GameManager;
    
    public GameManagerControllerBase() {
        
    }
    
    [Inject(@"GameManager")]
    public uFrame.MVVM.IViewModelManager GameManagerViewModelManager {
        get {
            return this._GameManagerViewModelManager;
        }
        set {
            this._GameManagerViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Uses the same injection name as the manager above, but resolves a single view model rather
    /// than the collection.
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
    
    public IEnumerable<GameManagerViewModel> GameManagerViewModels {
        get {
            return this.GameManagerViewModelManager.OfType<GameManagerViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The direct cast throws for any other view model type.
        this.InitializeGameManager(((GameManagerViewModel)(viewModel)));
    }
    
    public virtual GameManagerViewModel CreateGameManager() {
        return ((GameManagerViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GameManagerViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGameManager(GameManagerViewModel viewModel) {
        viewModel.ResetCollection.Action = this.ResetCollectionHandler;
        viewModel.RemoveItemInGameManagerCollection.Action = this.RemoveItemInGameManagerCollectionHandler;
        this.GameManagerViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.GameManagerViewModelManager.Remove(viewModel);
    }
    
    public virtual void ResetCollection(GameManagerViewModel viewModel) {
    }
    
    public virtual void RemoveItemInGameManagerCollection(GameManagerViewModel viewModel, RemoveItemInGameManagerCollectionCommand arg) {
    }
    
    public virtual void ResetCollectionHandler(ResetCollectionCommand command) {
        // The as cast yields null for a sender of another type, and that null reaches
        // ResetCollection.
        this.ResetCollection((command.Sender as GameManagerViewModel));
    }
    
    public virtual void RemoveItemInGameManagerCollectionHandler(RemoveItemInGameManagerCollectionCommand command) {
        // The command itself is passed on as the argument, so an override can read its data along
        // with the sender.
        this.RemoveItemInGameManagerCollection((command.Sender as GameManagerViewModel), command);
    }
}
