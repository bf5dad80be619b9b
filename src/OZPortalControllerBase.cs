/*
 * Registers portal view models in the manager injected under "OZPortal" and routes each one's
 * SetupNextLevel and SetIsLevelGroupLocked commands to this controller. The handlers pass on only
 * the sending view model, so the real work lives in overrides of the two empty virtual methods,
 * which read whatever they need from that view model. DisposingViewModel removes the portal from
 * the manager again, after the base has disposed it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZPortalControllerBase : BaseObjectController {
    
    private uFrame.MVVM.IViewModelManager _OZPortalViewModelManager;
    
    public OZPortalControllerBase() {
        
    }
    
    [Inject(@"OZPortal")]
    public uFrame.MVVM.IViewModelManager OZPortalViewModelManager {
        get {
            return this._OZPortalViewModelManager;
        }
        set {
            this._OZPortalViewModelManager = value;
        }
    }
    
    public IEnumerable<OZPortalViewModel> OZPortalViewModels {
        get {
            // The filter is evaluated lazily on every read, keeping only portal view models.
            return this.OZPortalViewModelManager.OfType<OZPortalViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeOZPortal(((OZPortalViewModel)(viewModel)));
    }
    
    public virtual OZPortalViewModel CreateOZPortal() {
        return ((OZPortalViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZPortalViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZPortal(OZPortalViewModel viewModel) {
        // The commands are set before the Add below, so any portal listed by OZPortalViewModels
        // already has its commands routed.
        viewModel.SetupNextLevel.Action = SetupNextLevelHandler;
        viewModel.SetIsLevelGroupLocked.Action = SetIsLevelGroupLockedHandler;
        this.OZPortalViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZPortalViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// This is empty here; an override decides what the next level is from the portal's own state.
    /// </summary>
    public virtual void SetupNextLevel(OZPortalViewModel viewModel) {
        
    }
    
    public virtual void SetIsLevelGroupLocked(OZPortalViewModel viewModel) {
        
    }
    
    public virtual void SetupNextLevelHandler(SetupNextLevelCommand command) {
        // The command object is dropped; an override gets the sender through as, which is null
        // when the sender is not a portal view model.
        this.SetupNextLevel((command.Sender as OZPortalViewModel));
    }
    
    public virtual void SetIsLevelGroupLockedHandler(SetIsLevelGroupLockedCommand command) {
        this.SetIsLevelGroupLocked((command.Sender as OZPortalViewModel));
    }
}
