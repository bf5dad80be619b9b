/*
 * Tracks IntroSceneRootViewModel instances in the manager injected under "IntroSceneRoot".
 * Initialize casts the view model, and InitializeIntroSceneRoot adds it; DisposingViewModel
 * removes it. CreateIntroSceneRoot asks the base Create for one under a new GUID identifier. No
 * commands are wired, matching a view model that has none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class IntroSceneRootControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _IntroSceneRootViewModelManager;
    
    public IntroSceneRootControllerBase() {
        
    }
    
    [Inject(@"IntroSceneRoot")]
    public uFrame.MVVM.IViewModelManager IntroSceneRootViewModelManager {
        get {
            return this._IntroSceneRootViewModelManager;
        }
        set {
            this._IntroSceneRootViewModelManager = value;
        }
    }
    
    /// <summary>
    /// OfType throws ArgumentNullException if the manager was never injected.
    /// </summary>
    public IEnumerable<IntroSceneRootViewModel> IntroSceneRootViewModels {
        get {
            return this.IntroSceneRootViewModelManager.OfType<IntroSceneRootViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Throws InvalidCastException for any other view model type.
        this.InitializeIntroSceneRoot(((IntroSceneRootViewModel)(viewModel)));
    }
    
    public virtual IntroSceneRootViewModel CreateIntroSceneRoot() {
        return ((IntroSceneRootViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new IntroSceneRootViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeIntroSceneRoot(IntroSceneRootViewModel viewModel) {
        this.IntroSceneRootViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.IntroSceneRootViewModelManager.Remove(viewModel);
    }
}
