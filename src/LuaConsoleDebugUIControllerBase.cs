/*
 * Tracks the Lua console debug panel's view models in the manager the container injects under the
 * name "LuaConsoleDebugUI", with the shared debug panel behaviour inherited from
 * BaseDebugUIController. CreateEmpty supplies the instance, Initialize runs the base setup and
 * then adds it to the manager, and DisposingViewModel removes it after the base teardown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class LuaConsoleDebugUIControllerBase : BaseDebugUIController {
    
    private uFrame.MVVM.IViewModelManager _LuaConsoleDebugUIViewModelManager;
    
    public LuaConsoleDebugUIControllerBase() {
        
    }
    
    [Inject(@"LuaConsoleDebugUI")]
    public uFrame.MVVM.IViewModelManager LuaConsoleDebugUIViewModelManager {
        get {
            return this._LuaConsoleDebugUIViewModelManager;
        }
        set {
            this._LuaConsoleDebugUIViewModelManager = value;
        }
    }
    
    public IEnumerable<LuaConsoleDebugUIViewModel> LuaConsoleDebugUIViewModels {
        get {
            // Re-filters the manager each time it is enumerated; the manager field stays null
            // until injection has run.
            return this.LuaConsoleDebugUIViewModelManager.OfType<LuaConsoleDebugUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeLuaConsoleDebugUI(((LuaConsoleDebugUIViewModel)(viewModel)));
    }
    
    public virtual LuaConsoleDebugUIViewModel CreateLuaConsoleDebugUI() {
        // The cast expects Create to yield the type CreateEmpty builds; each call passes a fresh
        // GUID string as the identifier, so separate calls don't share one.
        return ((LuaConsoleDebugUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new LuaConsoleDebugUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeLuaConsoleDebugUI(LuaConsoleDebugUIViewModel viewModel) {
        // The panel adds no commands of its own; Close, Show, Hide and Hidden are wired by the
        // inherited initialization.
        this.LuaConsoleDebugUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.LuaConsoleDebugUIViewModelManager.Remove(viewModel);
    }
}
