/*
 * Tracks the dashboard debug tab view models. A view model passed to Initialize is cast to
 * DashBoardDebugUIViewModel and added to the manager injected under "DashBoardDebugUI".
 * DisposingViewModel runs the base cleanup and then drops the view model from that manager. Create
 * builds each new tab from the empty instance that CreateEmpty returns, using a Guid identifier.
 * The manager must be injected before the first Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class DashBoardDebugUIControllerBase : BaseDebugUIController {
    
    private uFrame.MVVM.IViewModelManager _DashBoardDebugUIViewModelManager;
    
    public DashBoardDebugUIControllerBase() {
        
    }
    
    /// <summary>
    /// Null until the container injects it; Initialize, DisposingViewModel and the filtered list
    /// all read it.
    /// </summary>
    [Inject(@"DashBoardDebugUI")]
    public uFrame.MVVM.IViewModelManager DashBoardDebugUIViewModelManager {
        get {
            return this._DashBoardDebugUIViewModelManager;
        }
        set {
            this._DashBoardDebugUIViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Re-filters the manager on every enumeration and returns only dashboard tabs.
    /// </summary>
    public IEnumerable<DashBoardDebugUIViewModel> DashBoardDebugUIViewModels {
        get {
            return this.DashBoardDebugUIViewModelManager.OfType<DashBoardDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Any other view model type throws InvalidCastException here.
        this.InitializeDashBoardDebugUI(((DashBoardDebugUIViewModel)(viewModel)));
    }
    
    public virtual DashBoardDebugUIViewModel CreateDashBoardDebugUI() {
        // A new Guid string per call keeps each created tab's identifier distinct.
        return ((DashBoardDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    /// <summary>
    /// Gives the inherited Create an unfilled instance bound to this controller's event aggregator.
    /// </summary>
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new DashBoardDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeDashBoardDebugUI(DashBoardDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.DashBoardDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        // Base cleanup runs before removal from the manager.
        base.DisposingViewModel(viewModel);
        this.DashBoardDebugUIViewModelManager.Remove(viewModel);
    }
}
