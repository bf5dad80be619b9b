/*
 * Keeps track of credit screen view models for the main menu. Initialize casts each incoming view
 * model to CreditScreenViewModel and adds it to the injected manager, and DisposingViewModel
 * removes it again after base cleanup. CreateEmpty supplies the bare instance that the inherited
 * Create fills. The manager must be injected before any screen is initialized or disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class CreditScreenControllerBase : SubMainMenuScreenController {
    
    private uFrame.MVVM.IViewModelManager _CreditScreenViewModelManager;
    
    public CreditScreenControllerBase() {
        
    }
    
    /// <summary>
    /// Set by the container under the "CreditScreen" key, and null until then, so every member that
    /// reads it needs injection done first.
    /// </summary>
    [Inject(@"CreditScreen")]
    public uFrame.MVVM.IViewModelManager CreditScreenViewModelManager {
        get {
            return this._CreditScreenViewModelManager;
        }
        set {
            this._CreditScreenViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Filters the manager by type each time it is enumerated, so nothing is cached.
    /// </summary>
    public IEnumerable<CreditScreenViewModel> CreditScreenViewModels {
        get {
            return this.CreditScreenViewModelManager.OfType<CreditScreenViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if another view model type reaches this controller.
        this.InitializeCreditScreen(((CreditScreenViewModel)(viewModel)));
    }
    
    public virtual CreditScreenViewModel CreateCreditScreen() {
        // A fresh Guid string is used as the identifier, so each call asks for its own screen.
        return ((CreditScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new CreditScreenViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeCreditScreen(CreditScreenViewModel viewModel) {
        this.CreditScreenViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.CreditScreenViewModelManager.Remove(viewModel);
    }
}
