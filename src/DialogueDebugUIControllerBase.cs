/*
 * Tracks the dialogue debug tab view models. Initialize casts each view model to
 * DialogueDebugUIViewModel and adds it to the manager injected under "DialogueDebugUI".
 * DisposingViewModel runs the base cleanup and then removes it. Create fills CreateEmpty's bare
 * instance and gives it a Guid identifier. The manager must be injected before the first
 * Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class DialogueDebugUIControllerBase : BaseDebugUIController {
    
    private uFrame.MVVM.IViewModelManager _DialogueDebugUIViewModelManager;
    
    public DialogueDebugUIControllerBase() {
        
    }
    
    /// <summary>
    /// Null until the container injects it; Initialize, DisposingViewModel and the filtered list
    /// depend on it.
    /// </summary>
    [Inject(@"DialogueDebugUI")]
    public uFrame.MVVM.IViewModelManager DialogueDebugUIViewModelManager {
        get {
            return this._DialogueDebugUIViewModelManager;
        }
        set {
            this._DialogueDebugUIViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Re-filters on every enumeration and returns only dialogue tabs.
    /// </summary>
    public IEnumerable<DialogueDebugUIViewModel> DialogueDebugUIViewModels {
        get {
            return this.DialogueDebugUIViewModelManager.OfType<DialogueDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Any other view model type throws InvalidCastException here.
        this.InitializeDialogueDebugUI(((DialogueDebugUIViewModel)(viewModel)));
    }
    
    public virtual DialogueDebugUIViewModel CreateDialogueDebugUI() {
        // A new Guid string per call gives each created tab its own identifier.
        return ((DialogueDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new DialogueDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeDialogueDebugUI(DialogueDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.DialogueDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        // Base cleanup runs before removal from the manager.
        base.DisposingViewModel(viewModel);
        this.DialogueDebugUIViewModelManager.Remove(viewModel);
    }
}
