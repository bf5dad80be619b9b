/*
 * Keeps a registry of main menu screen view models. Initialize casts each view model and
 * InitializeSubMainMenuScreen adds it to the injected manager; DisposingViewModel removes it after
 * the base disposing step. CreateSubMainMenuScreen names each new one with a fresh GUID, and
 * CreateEmpty builds a bare instance on the controller's event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class SubMainMenuScreenControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _SubMainMenuScreenViewModelManager;
    
    private MainMenuRootViewModel _MainMenuRoot;
    
    public SubMainMenuScreenControllerBase() {
        
    }
    
    [Inject(@"SubMainMenuScreen")]
    public uFrame.MVVM.IViewModelManager SubMainMenuScreenViewModelManager {
        get {
            return this._SubMainMenuScreenViewModelManager;
        }
        set {
            this._SubMainMenuScreenViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Injected under the name "MainMenuRoot" and never read in this class.
    /// SubMainMenuScreenController returns early when it is null, so screens then get no IsActive
    /// tracking.
    /// </summary>
    [Inject(@"MainMenuRoot")]
    public MainMenuRootViewModel MainMenuRoot {
        get {
            return this._MainMenuRoot;
        }
        set {
            this._MainMenuRoot = value;
        }
    }
    
    public IEnumerable<SubMainMenuScreenViewModel> SubMainMenuScreenViewModels {
        get {
            return this.SubMainMenuScreenViewModelManager.OfType<SubMainMenuScreenViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of another type throws InvalidCastException.
        this.InitializeSubMainMenuScreen(((SubMainMenuScreenViewModel)(viewModel)));
    }
    
    public virtual SubMainMenuScreenViewModel CreateSubMainMenuScreen() {
        return ((SubMainMenuScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new SubMainMenuScreenViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeSubMainMenuScreen(SubMainMenuScreenViewModel viewModel) {
        this.SubMainMenuScreenViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.SubMainMenuScreenViewModelManager.Remove(viewModel);
    }
}
