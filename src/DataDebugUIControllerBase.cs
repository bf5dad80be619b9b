/*
 * Tracks the data debug tab view models. Initialize casts each view model to DataDebugUIViewModel
 * and adds it to the manager injected under "DataDebugUI". DisposingViewModel runs the base
 * cleanup and then removes it. Create builds new tabs from CreateEmpty's bare instance, each with
 * a Guid identifier. Injection has to happen before the first Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class DataDebugUIControllerBase : BaseDebugUIController {
    
    private uFrame.MVVM.IViewModelManager _DataDebugUIViewModelManager;
    
    public DataDebugUIControllerBase() {
        
    }
    
    /// <summary>
    /// Null until the container injects it; Initialize, DisposingViewModel and the filtered list
    /// depend on it.
    /// </summary>
    [Inject(@"DataDebugUI")]
    public uFrame.MVVM.IViewModelManager DataDebugUIViewModelManager {
        get {
            return this._DataDebugUIViewModelManager;
        }
        set {
            this._DataDebugUIViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Re-filters on every enumeration and returns only data tabs.
    /// </summary>
    public IEnumerable<DataDebugUIViewModel> DataDebugUIViewModels {
        get {
            return this.DataDebugUIViewModelManager.OfType<DataDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Any other view model type throws InvalidCastException here.
        this.InitializeDataDebugUI(((DataDebugUIViewModel)(viewModel)));
    }
    
    public virtual DataDebugUIViewModel CreateDataDebugUI() {
        // A new Guid string per call gives each created tab its own identifier.
        return ((DataDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new DataDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeDataDebugUI(DataDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.DataDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        // Base cleanup runs before removal from the manager.
        base.DisposingViewModel(viewModel);
        this.DataDebugUIViewModelManager.Remove(viewModel);
    }
}
