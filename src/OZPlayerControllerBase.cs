/*
 * Registers player view models in the manager injected under "OZPlayer". Before registering each
 * one, it points that view model's SetObjectStatusWithEffect and SetPlayerCharacterType commands
 * at this controller's handlers. Each handler unwraps its command and calls the matching empty
 * virtual method, which a subclass overrides to do the work; the sender is cast with as, so a
 * sender of another type arrives as null. The single player instance is injected separately, under
 * the same key but as a view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZPlayerControllerBase : OZCharacterController {
    
    private uFrame.MVVM.IViewModelManager _OZPlayerViewModelManager;
    
    public OZPlayerControllerBase() {
        
    }
    
    [Inject(@"OZPlayer")]
    public uFrame.MVVM.IViewModelManager OZPlayerViewModelManager {
        get {
            return this._OZPlayerViewModelManager;
        }
        set {
            this._OZPlayerViewModelManager = value;
        }
    }
    
    public IEnumerable<OZPlayerViewModel> OZPlayerViewModels {
        get {
            return this.OZPlayerViewModelManager.OfType<OZPlayerViewModel>();
        }
    }
    
    /// <summary>
    /// This backing field for OZPlayer is filled by injection, not by Initialize or Create.
    /// </summary>
    private OZPlayerViewModel _OZPlayer;
    
    /// <summary>
    /// The one player instance, registered under "OZPlayer" by CharacterSystemLoader.
    /// </summary>
    [Inject(@"OZPlayer")]
    public virtual OZPlayerViewModel OZPlayer {
        get {
            return this._OZPlayer;
        }
        set {
            this._OZPlayer = value;
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeOZPlayer(((OZPlayerViewModel)(viewModel)));
    }
    
    public virtual OZPlayerViewModel CreateOZPlayer() {
        return ((OZPlayerViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZPlayerViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZPlayer(OZPlayerViewModel viewModel) {
        // The commands are wired before Add, so any view model found in the manager already routes
        // both commands here.
        viewModel.SetObjectStatusWithEffect.Action = SetObjectStatusWithEffectHandler;
        viewModel.SetPlayerCharacterType.Action = SetPlayerCharacterTypeHandler;
        this.OZPlayerViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZPlayerViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// This is empty here; an override receives the player view model and the ObjectStatus to
    /// apply.
    /// </summary>
    public virtual void SetObjectStatusWithEffect(OZPlayerViewModel viewModel, ObjectStatus arg) {
        
    }
    
    /// <summary>
    /// This is empty here; an override receives the whole command, not just its argument.
    /// </summary>
    public virtual void SetPlayerCharacterType(OZPlayerViewModel viewModel, SetPlayerCharacterTypeCommand arg) {
        
    }
    
    public virtual void SetObjectStatusWithEffectHandler(SetObjectStatusWithEffectCommand command) {
        // Only the command's Argument, the target ObjectStatus, is forwarded.
        this.SetObjectStatusWithEffect((command.Sender as OZPlayerViewModel), command.Argument);
    }
    
    public virtual void SetPlayerCharacterTypeHandler(SetPlayerCharacterTypeCommand command) {
        // The command itself is passed on, so an override can read the character type it carries.
        this.SetPlayerCharacterType((command.Sender as OZPlayerViewModel), command);
    }
}
