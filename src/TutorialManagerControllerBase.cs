/*
 * Wires each tutorial manager view model to this controller. InitializeTutorialManager points the
 * SetupTutorial, CompleteTutorial and ResetTutorial commands at the handlers. Each handler casts
 * the command's Sender and calls the matching virtual method, which is empty here and overridden
 * in TutorialManagerController. The view model is also added to the injected manager and removed
 * from it when disposed. GameManager is injected by name but is not read in this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Controller of the tutorial manager: binds its tutorial commands.
/// </summary>
public class TutorialManagerControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _TutorialManagerViewModelManager;
    
    private GameManagerViewModel _GameManager;
    
    public TutorialManagerControllerBase() {
        
    }
    
    [Inject(@"TutorialManager")]
    public uFrame.MVVM.IViewModelManager TutorialManagerViewModelManager {
        get {
            return this._TutorialManagerViewModelManager;
        }
        set {
            this._TutorialManagerViewModelManager = value;
        }
    }
    
    [Inject(@"GameManager")]
    public GameManagerViewModel GameManager {
        get {
            return this._GameManager;
        }
        set {
            this._GameManager = value;
        }
    }
    
    public IEnumerable<TutorialManagerViewModel> TutorialManagerViewModels {
        get {
            return this.TutorialManagerViewModelManager.OfType<TutorialManagerViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of another type throws InvalidCastException.
        this.InitializeTutorialManager(((TutorialManagerViewModel)(viewModel)));
    }
    
    public virtual TutorialManagerViewModel CreateTutorialManager() {
        // A fresh GUID string gives each created tutorial manager its own identifier.
        return ((TutorialManagerViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new TutorialManagerViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeTutorialManager(TutorialManagerViewModel viewModel) {
        // The command actions are set before Add, so any view model found in the manager already
        // routes its commands here.
        viewModel.SetupTutorial.Action = this.SetupTutorialHandler;
        viewModel.CompleteTutorial.Action = this.CompleteTutorialHandler;
        viewModel.ResetTutorial.Action = this.ResetTutorialHandler;
        this.TutorialManagerViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.TutorialManagerViewModelManager.Remove(viewModel);
    }
    
    public virtual void SetupTutorial(TutorialManagerViewModel viewModel, OZEventSerial arg) {
    }
    
    public virtual void CompleteTutorial(TutorialManagerViewModel viewModel) {
    }
    
    public virtual void ResetTutorial(TutorialManagerViewModel viewModel) {
    }
    
    public virtual void SetupTutorialHandler(SetupTutorialCommand command) {
        // The as cast yields null rather than throwing when Sender is not a
        // TutorialManagerViewModel. The overrides in TutorialManagerController dereference that
        // argument, so commands must carry the view model as Sender.
        this.SetupTutorial((command.Sender as TutorialManagerViewModel), command.Argument);
    }
    
    public virtual void CompleteTutorialHandler(CompleteTutorialCommand command) {
        this.CompleteTutorial((command.Sender as TutorialManagerViewModel));
    }
    
    public virtual void ResetTutorialHandler(ResetTutorialCommand command) {
        // Only Sender is used here; nothing else on the command is read.
        this.ResetTutorial((command.Sender as TutorialManagerViewModel));
    }
}
