/*
 * Tracks LanguageUIViewModel instances in the manager injected under "LanguageUI". Initialize
 * casts each view model and InitializeLanguageUI registers it, DisposingViewModel unregisters it,
 * and CreateLanguageUI requests one under a new GUID identifier. It wires no commands of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the language picker; the panel commands come from BaseUIController.
/// </summary>
public class LanguageUIControllerBase : BasePopupUIController {
    
    private uFrame.MVVM.IViewModelManager _LanguageUIViewModelManager;
    
    public LanguageUIControllerBase() {
        
    }
    
    [Inject(@"LanguageUI")]
    public uFrame.MVVM.IViewModelManager LanguageUIViewModelManager {
        get {
            return this._LanguageUIViewModelManager;
        }
        set {
            this._LanguageUIViewModelManager = value;
        }
    }
    
    public IEnumerable<LanguageUIViewModel> LanguageUIViewModels {
        get {
            // Filters the manager to LanguageUIViewModel entries; a manager that was never
            // injected makes OfType throw ArgumentNullException.
            return this.LanguageUIViewModelManager.OfType<LanguageUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of any other type makes this cast throw InvalidCastException.
        this.InitializeLanguageUI(((LanguageUIViewModel)(viewModel)));
    }
    
    public virtual LanguageUIViewModel CreateLanguageUI() {
        return ((LanguageUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new LanguageUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeLanguageUI(LanguageUIViewModel viewModel) {
        this.LanguageUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.LanguageUIViewModelManager.Remove(viewModel);
    }
}
