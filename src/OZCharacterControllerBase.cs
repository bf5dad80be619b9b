/*
 * Keeps the character view models in an injected manager: Initialize casts and adds each one,
 * DisposingViewModel removes it once the base disposal has run, and CreateOZCharacter obtains a
 * new one from Create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZCharacterControllerBase : BaseCharacterController {
    
    private uFrame.MVVM.IViewModelManager _OZCharacterViewModelManager;
    
    public OZCharacterControllerBase() {
        
    }
    
    /// <summary>
    /// Injected under the name "OZCharacter"; every member below relies on it.
    /// </summary>
    [Inject(@"OZCharacter")]
    public uFrame.MVVM.IViewModelManager OZCharacterViewModelManager {
        get {
            return this._OZCharacterViewModelManager;
        }
        set {
            this._OZCharacterViewModelManager = value;
        }
    }
    
    public IEnumerable<OZCharacterViewModel> OZCharacterViewModels {
        get {
            // Evaluated on each enumeration, keeping only OZCharacterViewModel entries.
            return this.OZCharacterViewModelManager.OfType<OZCharacterViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // An invalid cast throws here before anything is added to the manager.
        this.InitializeOZCharacter(((OZCharacterViewModel)(viewModel)));
    }
    
    public virtual OZCharacterViewModel CreateOZCharacter() {
        // Each call uses a fresh GUID string as the view model identifier.
        return ((OZCharacterViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZCharacterViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZCharacter(OZCharacterViewModel viewModel) {
        this.OZCharacterViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZCharacterViewModelManager.Remove(viewModel);
    }
}
