/*
 * Keeps the manager of modal popup view models in step with their lifetime: Initialize adds each
 * view model it receives, DisposingViewModel removes it after the base disposal, and
 * CreateModalPopupUI asks Create for a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of the modal popup; the panel commands come from BaseUIController.
/// </summary>
public class ModalPopupUIControllerBase : BasePopupUIController {
    
    private uFrame.MVVM.IViewModelManager _ModalPopupUIViewModelManager;
    
    public ModalPopupUIControllerBase() {
        
    }
    
    /// <summary>
    /// Set by injection under the name "ModalPopupUI"; the other members read it and would throw if
    /// it were still null.
    /// </summary>
    [Inject(@"ModalPopupUI")]
    public uFrame.MVVM.IViewModelManager ModalPopupUIViewModelManager {
        get {
            return this._ModalPopupUIViewModelManager;
        }
        set {
            this._ModalPopupUIViewModelManager = value;
        }
    }
    
    public IEnumerable<ModalPopupUIViewModel> ModalPopupUIViewModels {
        get {
            // OfType runs lazily, so each enumeration shows the manager's content at that moment.
            return this.ModalPopupUIViewModelManager.OfType<ModalPopupUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws for any other view model type before it can reach the manager.
        this.InitializeModalPopupUI(((ModalPopupUIViewModel)(viewModel)));
    }
    
    public virtual ModalPopupUIViewModel CreateModalPopupUI() {
        // A new GUID string per call gives each popup view model its own identifier.
        return ((ModalPopupUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new ModalPopupUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeModalPopupUI(ModalPopupUIViewModel viewModel) {
        this.ModalPopupUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.ModalPopupUIViewModelManager.Remove(viewModel);
    }
}
