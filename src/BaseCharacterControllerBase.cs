/*
 * Keeps the BaseCharacter view models in a manager injected under the name "BaseCharacter".
 * Initialize adds each view model to the manager, and DisposingViewModel removes it after the base
 * handling. BaseCharacterViewModels filters the manager to that type. CreateBaseCharacter calls
 * Create with a new GUID string, while CreateEmpty builds a view model on the controller's
 * EventAggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class BaseCharacterControllerBase : BaseObjectController {
    
    private uFrame.MVVM.IViewModelManager _BaseCharacterViewModelManager;
    
    public BaseCharacterControllerBase() {
        
    }
    
    [Inject(@"BaseCharacter")]
    public uFrame.MVVM.IViewModelManager BaseCharacterViewModelManager {
        get {
            return this._BaseCharacterViewModelManager;
        }
        set {
            this._BaseCharacterViewModelManager = value;
        }
    }
    
    public IEnumerable<BaseCharacterViewModel> BaseCharacterViewModels {
        get {
            // Until the manager is injected it is null, and OfType on a null source throws.
            return this.BaseCharacterViewModelManager.OfType<BaseCharacterViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws for any other view model type, so only a BaseCharacterViewModel, or a
        // type derived from it, may reach Initialize.
        this.InitializeBaseCharacter(((BaseCharacterViewModel)(viewModel)));
    }
    
    public virtual BaseCharacterViewModel CreateBaseCharacter() {
        return ((BaseCharacterViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new BaseCharacterViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeBaseCharacter(BaseCharacterViewModel viewModel) {
        this.BaseCharacterViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BaseCharacterViewModelManager.Remove(viewModel);
    }
}
