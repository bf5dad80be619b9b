/*
 * Tracks the OK / Cancel window view models in an injected manager: Initialize adds each view
 * model it receives, DisposingViewModel removes it after the base disposal, and CreateOXWindowUI
 * asks Create for a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the OK / Cancel window; the panel commands come from BaseUIController.
/// </summary>
public class OXWindowUIControllerBase : BasePopupUIController {
    
    private uFrame.MVVM.IViewModelManager _OXWindowUIViewModelManager;
    
    public OXWindowUIControllerBase() {
        
    }
    
    /// <summary>
    /// Filled by injection under the name "OXWindowUI"; every member below depends on it being set
    /// first.
    /// </summary>
    [Inject(@"OXWindowUI")]
    public uFrame.MVVM.IViewModelManager OXWindowUIViewModelManager {
        get {
            return this._OXWindowUIViewModelManager;
        }
        set {
            this._OXWindowUIViewModelManager = value;
        }
    }
    
    public IEnumerable<OXWindowUIViewModel> OXWindowUIViewModels {
        get {
            // Evaluated lazily on each enumeration, listing only OXWindowUIViewModel entries.
            return this.OXWindowUIViewModelManager.OfType<OXWindowUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // An InvalidCastException is thrown here for a view model of another type.
        this.InitializeOXWindowUI(((OXWindowUIViewModel)(viewModel)));
    }
    
    public virtual OXWindowUIViewModel CreateOXWindowUI() {
        // Each call gets a fresh GUID string as its identifier.
        return ((OXWindowUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OXWindowUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOXWindowUI(OXWindowUIViewModel viewModel) {
        this.OXWindowUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OXWindowUIViewModelManager.Remove(viewModel);
    }
}
