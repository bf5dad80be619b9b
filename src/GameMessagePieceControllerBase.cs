/*
 * Tracks game message piece view models in an injected manager and wires each piece's reset signal
 * to this controller. Initialize casts the model, points its ResetGameMessagePiece action at
 * ResetGameMessagePieceHandler and adds the model to the manager; DisposingViewModel removes it
 * again. The handler passes the command's sender on to ResetGameMessagePiece, which does nothing
 * here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the game message pieces: routes ResetGameMessagePiece to the virtual method that
/// GameMessagePieceController overrides.
/// </summary>
public class GameMessagePieceControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _GameMessagePieceViewModelManager;
    
    public GameMessagePieceControllerBase() {
        
    }
    
    /// <summary>
    /// Resolved by the container under the name GameMessagePiece. It is null until injection, so
    /// every member that uses the manager depends on injection having happened.
    /// </summary>
    [Inject(@"GameMessagePiece")]
    public uFrame.MVVM.IViewModelManager GameMessagePieceViewModelManager {
        get {
            return this._GameMessagePieceViewModelManager;
        }
        set {
            this._GameMessagePieceViewModelManager = value;
        }
    }
    
    public IEnumerable<GameMessagePieceViewModel> GameMessagePieceViewModels {
        get {
            return this.GameMessagePieceViewModelManager.OfType<GameMessagePieceViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // If the model is of any other type, this direct cast throws InvalidCastException.
        this.InitializeGameMessagePiece(((GameMessagePieceViewModel)(viewModel)));
    }
    
    public virtual GameMessagePieceViewModel CreateGameMessagePiece() {
        // A new GUID string is used as the identifier, so each call gets a fresh id.
        return ((GameMessagePieceViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new GameMessagePieceViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeGameMessagePiece(GameMessagePieceViewModel viewModel) {
        viewModel.ResetGameMessagePiece.Action = this.ResetGameMessagePieceHandler;
        this.GameMessagePieceViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.GameMessagePieceViewModelManager.Remove(viewModel);
    }
    
    public virtual void ResetGameMessagePiece(GameMessagePieceViewModel viewModel) {
    }
    
    public virtual void ResetGameMessagePieceHandler(ResetGameMessagePieceCommand command) {
        // The as-cast yields null when Sender is not a GameMessagePieceViewModel, and that null is
        // what ResetGameMessagePiece receives.
        this.ResetGameMessagePiece((command.Sender as GameMessagePieceViewModel));
    }
}
