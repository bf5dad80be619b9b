/*
 * Handles the main menu's menu screen, whose view models live in the manager injected under
 * "MenuScreen" and whose shared screen behaviour comes from SubMainMenuScreenController.
 * Initialize binds each of the four choice signals to a handler, the handler casts the command's
 * sender back to the view model, and the matching Select method receives it. Those Select methods
 * are empty here, so pressing a choice does nothing until a subclass overrides them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class MenuScreenControllerBase : SubMainMenuScreenController {
    
    private uFrame.MVVM.IViewModelManager _MenuScreenViewModelManager;
    
    public MenuScreenControllerBase() {
        
    }
    
    [Inject(@"MenuScreen")]
    public uFrame.MVVM.IViewModelManager MenuScreenViewModelManager {
        get {
            return this._MenuScreenViewModelManager;
        }
        set {
            this._MenuScreenViewModelManager = value;
        }
    }
    
    public IEnumerable<MenuScreenViewModel> MenuScreenViewModels {
        get {
            return this.MenuScreenViewModelManager.OfType<MenuScreenViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast fails for view models of any other type, so only MenuScreenViewModel instances
        // may be passed to this controller.
        this.InitializeMenuScreen(((MenuScreenViewModel)(viewModel)));
    }
    
    public virtual MenuScreenViewModel CreateMenuScreen() {
        return ((MenuScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new MenuScreenViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeMenuScreen(MenuScreenViewModel viewModel) {
        // Assigning Action replaces any handler set before; the signals must already exist from
        // the view model's Bind.
        viewModel.SelectNewGame.Action = SelectNewGameHandler;
        viewModel.SelectContinue.Action = SelectContinueHandler;
        viewModel.SelectIllustGallery.Action = SelectIllustGalleryHandler;
        viewModel.SelectCredit.Action = SelectCreditHandler;
        this.MenuScreenViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.MenuScreenViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// Empty default: choosing a new game has no effect unless a derived controller overrides this.
    /// </summary>
    public virtual void SelectNewGame(MenuScreenViewModel viewModel) {
        
    }
    
    public virtual void SelectContinue(MenuScreenViewModel viewModel) {
        
    }
    
    public virtual void SelectIllustGallery(MenuScreenViewModel viewModel) {
        
    }
    
    public virtual void SelectCredit(MenuScreenViewModel viewModel) {
        
    }
    
    public virtual void SelectNewGameHandler(SelectNewGameCommand command) {
        // The sender becomes null if it is not a MenuScreenViewModel, and the override then
        // receives null.
        this.SelectNewGame((command.Sender as MenuScreenViewModel));
    }
    
    public virtual void SelectContinueHandler(SelectContinueCommand command) {
        this.SelectContinue((command.Sender as MenuScreenViewModel));
    }
    
    public virtual void SelectIllustGalleryHandler(SelectIllustGalleryCommand command) {
        this.SelectIllustGallery((command.Sender as MenuScreenViewModel));
    }
    
    public virtual void SelectCreditHandler(SelectCreditCommand command) {
        this.SelectCredit((command.Sender as MenuScreenViewModel));
    }
}
