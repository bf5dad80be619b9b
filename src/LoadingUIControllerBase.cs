/*
 * Keeps a registry of loading-screen view models in the manager the container injects under the
 * name "LoadingUI". Create builds one under a new GUID name, Initialize registers it, and
 * DisposingViewModel unregisters it, so the manager holds each instance between those two calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class LoadingUIControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _LoadingUIViewModelManager;
    
    public LoadingUIControllerBase() {
        
    }
    
    [Inject(@"LoadingUI")]
    public uFrame.MVVM.IViewModelManager LoadingUIViewModelManager {
        get {
            return this._LoadingUIViewModelManager;
        }
        set {
            this._LoadingUIViewModelManager = value;
        }
    }
    
    public IEnumerable<LoadingUIViewModel> LoadingUIViewModels {
        get {
            // Filters the injected manager by type on every enumeration, so the result reflects
            // adds and removes made since; nothing is cached.
            return this.LoadingUIViewModelManager.OfType<LoadingUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for any view model that is not a
        // LoadingUIViewModel.
        this.InitializeLoadingUI(((LoadingUIViewModel)(viewModel)));
    }
    
    public virtual LoadingUIViewModel CreateLoadingUI() {
        return ((LoadingUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new LoadingUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeLoadingUI(LoadingUIViewModel viewModel) {
        this.LoadingUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.LoadingUIViewModelManager.Remove(viewModel);
    }
}
