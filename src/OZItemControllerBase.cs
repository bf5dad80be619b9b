/*
 * Tracks item view models in the manager injected under "OZItem". Initialize registers each one
 * after the base has initialized it, and DisposingViewModel removes it once the base has disposed
 * it, so the manager lists exactly the items between those two points. CreateOZItem requests a new
 * item under a freshly generated id, and CreateEmpty builds the bare view model on the shared
 * event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZItemControllerBase : BaseObjectController {
    
    private uFrame.MVVM.IViewModelManager _OZItemViewModelManager;
    
    public OZItemControllerBase() {
        
    }
    
    [Inject(@"OZItem")]
    public uFrame.MVVM.IViewModelManager OZItemViewModelManager {
        get {
            return this._OZItemViewModelManager;
        }
        set {
            this._OZItemViewModelManager = value;
        }
    }
    
    public IEnumerable<OZItemViewModel> OZItemViewModels {
        get {
            // This is evaluated anew on each enumeration and needs the manager to have been
            // injected first.
            return this.OZItemViewModelManager.OfType<OZItemViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model that is not an OZItemViewModel makes this cast throw InvalidCastException.
        this.InitializeOZItem(((OZItemViewModel)(viewModel)));
    }
    
    public virtual OZItemViewModel CreateOZItem() {
        // The id is a new GUID's 36-character string, so every call gets a distinct id.
        return ((OZItemViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZItemViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZItem(OZItemViewModel viewModel) {
        this.OZItemViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZItemViewModelManager.Remove(viewModel);
    }
}
