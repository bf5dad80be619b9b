/*
 * Connects each debug UI root view model's five tab selection commands (dialogue, dashboard, data,
 * Lua console, level selection) to this controller. Initialize casts the view model to
 * DebugUIRootViewModel, sets each command's Action, and only then registers the root in the
 * manager injected under "DebugUIRoot". When a command fires, its handler takes the command's
 * Sender as the root and calls the matching Select method. Every Select method is empty here, so
 * selecting a tab has no effect until a subclass overrides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class DebugUIRootControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _DebugUIRootViewModelManager;
    
    public DebugUIRootControllerBase() {
        
    }
    
    /// <summary>
    /// Null until injected; Initialize and DisposingViewModel both read it.
    /// </summary>
    [Inject(@"DebugUIRoot")]
    public uFrame.MVVM.IViewModelManager DebugUIRootViewModelManager {
        get {
            return this._DebugUIRootViewModelManager;
        }
        set {
            this._DebugUIRootViewModelManager = value;
        }
    }
    
    public IEnumerable<DebugUIRootViewModel> DebugUIRootViewModels {
        get {
            return this.DebugUIRootViewModelManager.OfType<DebugUIRootViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type throws InvalidCastException here.
        this.InitializeDebugUIRoot(((DebugUIRootViewModel)(viewModel)));
    }
    
    public virtual DebugUIRootViewModel CreateDebugUIRoot() {
        return ((DebugUIRootViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new DebugUIRootViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeDebugUIRoot(DebugUIRootViewModel viewModel) {
        // Each tab selection signal runs its handler below, which passes the sending root on to
        // the overridable Select method.
        viewModel.SelectDialogue.Action = SelectDialogueHandler;
        viewModel.SelectDashBoard.Action = SelectDashBoardHandler;
        viewModel.SelectData.Action = SelectDataHandler;
        viewModel.SelectLuaConsole.Action = SelectLuaConsoleHandler;
        viewModel.SelectLevelSelection.Action = SelectLevelSelectionHandler;
        // Registration comes after the wiring, so every root held in the manager already has its
        // five actions set.
        this.DebugUIRootViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // Base cleanup runs first, then the root leaves the manager.
        this.DebugUIRootViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// The five Select methods have empty bodies and are the override points for tab switching.
    /// </summary>
    public virtual void SelectDialogue(DebugUIRootViewModel viewModel) {
        
    }
    
    public virtual void SelectDashBoard(DebugUIRootViewModel viewModel) {
        
    }
    
    public virtual void SelectData(DebugUIRootViewModel viewModel) {
        
    }
    
    public virtual void SelectLuaConsole(DebugUIRootViewModel viewModel) {
        
    }
    
    public virtual void SelectLevelSelection(DebugUIRootViewModel viewModel) {
        
    }
    
    public virtual void SelectDialogueHandler(SelectDialogueCommand command) {
        // The "as" cast yields null when Sender is not a DebugUIRootViewModel, so an override
        // receives null instead of an exception.
        this.SelectDialogue((command.Sender as DebugUIRootViewModel));
    }
    
    public virtual void SelectDashBoardHandler(SelectDashBoardCommand command) {
        this.SelectDashBoard((command.Sender as DebugUIRootViewModel));
    }
    
    public virtual void SelectDataHandler(SelectDataCommand command) {
        this.SelectData((command.Sender as DebugUIRootViewModel));
    }
    
    public virtual void SelectLuaConsoleHandler(SelectLuaConsoleCommand command) {
        this.SelectLuaConsole((command.Sender as DebugUIRootViewModel));
    }
    
    public virtual void SelectLevelSelectionHandler(SelectLevelSelectionCommand command) {
        // Same pattern as the other handlers: a Sender of another type reaches
        // SelectLevelSelection as null.
        this.SelectLevelSelection((command.Sender as DebugUIRootViewModel));
    }
}
