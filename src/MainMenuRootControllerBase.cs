/*
 * Drives the main menu root: the container injects both the view model manager and, under the same
 * "MainMenuRoot" name, the root view model itself. Initialize hooks the root's
 * RequestMainMenuScreen signal to RequestMainMenuScreenHandler and registers the view model. The
 * handler forwards each command's sender and requested screen type to RequestMainMenuScreen, which
 * is empty here, so a subclass's override decides what happens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class MainMenuRootControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _MainMenuRootViewModelManager;
    
    private MainMenuRootViewModel _MainMenuRoot;
    
    public MainMenuRootControllerBase() {
        
    }
    
    [Inject(@"MainMenuRoot")]
    public uFrame.MVVM.IViewModelManager MainMenuRootViewModelManager {
        get {
            return this._MainMenuRootViewModelManager;
        }
        set {
            this._MainMenuRootViewModelManager = value;
        }
    }
    
    [Inject(@"MainMenuRoot")]
    public MainMenuRootViewModel MainMenuRoot {
        get {
            return this._MainMenuRoot;
        }
        set {
            this._MainMenuRoot = value;
        }
    }
    
    public IEnumerable<MainMenuRootViewModel> MainMenuRootViewModels {
        get {
            return this.MainMenuRootViewModelManager.OfType<MainMenuRootViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeMainMenuRoot(((MainMenuRootViewModel)(viewModel)));
    }
    
    public virtual MainMenuRootViewModel CreateMainMenuRoot() {
        return ((MainMenuRootViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new MainMenuRootViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeMainMenuRoot(MainMenuRootViewModel viewModel) {
        // The signal is created in the view model's Bind, so Bind must already have run; otherwise
        // this line throws on a null signal.
        viewModel.RequestMainMenuScreen.Action = RequestMainMenuScreenHandler;
        this.MainMenuRootViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.MainMenuRootViewModelManager.Remove(viewModel);
    }
    
    public virtual void RequestMainMenuScreen(MainMenuRootViewModel viewModel, System.Type arg) {
        
    }
    
    public virtual void RequestMainMenuScreenHandler(RequestMainMenuScreenCommand command) {
        // A sender that is not a MainMenuRootViewModel arrives as null; Argument is the requested
        // screen's view model type.
        this.RequestMainMenuScreen((command.Sender as MainMenuRootViewModel), command.Argument);
    }
}
