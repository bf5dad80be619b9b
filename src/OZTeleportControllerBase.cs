/*
 * Maintains the set of teleport view models in the manager injected under "OZTeleport". A view
 * model joins the manager in Initialize, after the base has initialized it, and leaves in
 * DisposingViewModel, after the base has disposed it. CreateOZTeleport asks the base for a new
 * teleport keyed by a fresh GUID string, and CreateEmpty builds the bare view model on the shared
 * event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZTeleportControllerBase : BaseObjectController {
    
    private uFrame.MVVM.IViewModelManager _OZTeleportViewModelManager;
    
    public OZTeleportControllerBase() {
        
    }
    
    [Inject(@"OZTeleport")]
    public uFrame.MVVM.IViewModelManager OZTeleportViewModelManager {
        get {
            return this._OZTeleportViewModelManager;
        }
        set {
            this._OZTeleportViewModelManager = value;
        }
    }
    
    public IEnumerable<OZTeleportViewModel> OZTeleportViewModels {
        get {
            // Each enumeration rereads the manager and skips entries that are not teleports.
            return this.OZTeleportViewModelManager.OfType<OZTeleportViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for any view model that is not a teleport.
        this.InitializeOZTeleport(((OZTeleportViewModel)(viewModel)));
    }
    
    public virtual OZTeleportViewModel CreateOZTeleport() {
        // A new GUID per call gives each teleport its own 36-character id.
        return ((OZTeleportViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZTeleportViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZTeleport(OZTeleportViewModel viewModel) {
        this.OZTeleportViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZTeleportViewModelManager.Remove(viewModel);
    }
}
