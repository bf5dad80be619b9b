/*
 * Keeps a registry of gold box view models. Each view model that passes through Initialize is
 * added to the manager injected under "OZGoldBox", and DisposingViewModel removes it again, so the
 * manager holds the live gold boxes between those two calls. CreateOZGoldBox asks the base for a
 * view model under a fresh id, and CreateEmpty supplies the bare instance bound to the shared
 * event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class OZGoldBoxControllerBase : BaseObjectController {
    
    private uFrame.MVVM.IViewModelManager _OZGoldBoxViewModelManager;
    
    public OZGoldBoxControllerBase() {
        
    }
    
    [Inject(@"OZGoldBox")]
    public uFrame.MVVM.IViewModelManager OZGoldBoxViewModelManager {
        get {
            return this._OZGoldBoxViewModelManager;
        }
        set {
            this._OZGoldBoxViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Filtered lazily on every read, so it reflects the manager's contents when enumerated and
    /// skips entries of other types.
    /// </summary>
    public IEnumerable<OZGoldBoxViewModel> OZGoldBoxViewModels {
        get {
            return this.OZGoldBoxViewModelManager.OfType<OZGoldBoxViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if a view model of another type reaches this
        // controller.
        this.InitializeOZGoldBox(((OZGoldBoxViewModel)(viewModel)));
    }
    
    public virtual OZGoldBoxViewModel CreateOZGoldBox() {
        // Each call gets a new GUID string as its id (five hex groups, 8-4-4-4-12), so two gold
        // boxes get distinct ids.
        return ((OZGoldBoxViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new OZGoldBoxViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeOZGoldBox(OZGoldBoxViewModel viewModel) {
        this.OZGoldBoxViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.OZGoldBoxViewModelManager.Remove(viewModel);
    }
}
