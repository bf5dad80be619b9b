/*
 * Holds the registry of NPC view models, building on the character controller rather than the
 * plain object controller. The manager injected under "OZNPC" gains each view model in Initialize,
 * after the base step, and loses it in DisposingViewModel. CreateOZNPC asks the base for a view
 * model keyed by a fresh GUID string, and CreateEmpty supplies one wired to the event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZNPCControllerBase : OZCharacterController {
    
    private uFrame.MVVM.IViewModelManager _OZNPCViewModelManager;
    
    public OZNPCControllerBase() {
        
    }
    
    [Inject(@"OZNPC")]
    public uFrame.MVVM.IViewModelManager OZNPCViewModelManager {
        get {
            return this._OZNPCViewModelManager;
        }
        set {
            this._OZNPCViewModelManager = value;
        }
    }
    
    public IEnumerable<OZNPCViewModel> OZNPCViewModels {
        get {
            // The filter runs lazily on each read and drops entries that are not NPC view models.
            return this.OZNPCViewModelManager.OfType<OZNPCViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The explicit cast throws if any other view model type is passed in.
        this.InitializeOZNPC(((OZNPCViewModel)(viewModel)));
    }
    
    public virtual OZNPCViewModel CreateOZNPC() {
        // A fresh GUID per call keeps each NPC's id distinct.
        return ((OZNPCViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZNPCViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZNPC(OZNPCViewModel viewModel) {
        this.OZNPCViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZNPCViewModelManager.Remove(viewModel);
    }
}
