/*
 * Keeps the action tile view models in an injected manager for as long as they live: Initialize
 * casts and adds each view model, DisposingViewModel removes it after the base disposal, and
 * CreateOZActionTile makes a new one through Create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZActionTileControllerBase : BaseObjectController {
    
    private uFrame.MVVM.IViewModelManager _OZActionTileViewModelManager;
    
    public OZActionTileControllerBase() {
        
    }
    
    /// <summary>
    /// Injected under the name "OZActionTile"; every member below reads it.
    /// </summary>
    [Inject(@"OZActionTile")]
    public uFrame.MVVM.IViewModelManager OZActionTileViewModelManager {
        get {
            return this._OZActionTileViewModelManager;
        }
        set {
            this._OZActionTileViewModelManager = value;
        }
    }
    
    public IEnumerable<OZActionTileViewModel> OZActionTileViewModels {
        get {
            // OfType filters lazily, so the result reflects the manager at enumeration time.
            return this.OZActionTileViewModelManager.OfType<OZActionTileViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws if another view model type arrives.
        this.InitializeOZActionTile(((OZActionTileViewModel)(viewModel)));
    }
    
    public virtual OZActionTileViewModel CreateOZActionTile() {
        // A new GUID string serves as the identifier for each tile view model.
        return ((OZActionTileViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZActionTileViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZActionTile(OZActionTileViewModel viewModel) {
        this.OZActionTileViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZActionTileViewModelManager.Remove(viewModel);
    }
}
