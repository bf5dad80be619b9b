/*
 * Connects each command of a StatusUIViewModel to a handler and keeps the initialized models in an
 * injected manager. Initialize casts the model, and InitializeStatusUI assigns the eight command
 * actions before registering it; DisposingViewModel removes it. Each handler takes the command's
 * Sender as a StatusUIViewModel, plus Argument where the command has one, and calls a matching
 * virtual method that is empty here and holds the behaviour in StatusUIController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Wires the status screen's commands to the handlers StatusUIController overrides.
/// </summary>
public class StatusUIControllerBase : BasePopupUIController {

    private uFrame.MVVM.IViewModelManager _StatusUIViewModelManager;

    public StatusUIControllerBase() {

    }

    [Inject(@"StatusUI")]
    public uFrame.MVVM.IViewModelManager StatusUIViewModelManager {
        get {
            return this._StatusUIViewModelManager;
        }
        set {
            this._StatusUIViewModelManager = value;
        }
    }

    public IEnumerable<StatusUIViewModel> StatusUIViewModels {
        get {
            // Deferred: the filter reads the manager again on every enumeration.
            return this.StatusUIViewModelManager.OfType<StatusUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Throws InvalidCastException if the model is not a StatusUIViewModel.
        this.InitializeStatusUI(((StatusUIViewModel)(viewModel)));
    }

    public virtual StatusUIViewModel CreateStatusUI() {
        // A new GUID gives each created screen model its own identifier.
        return ((StatusUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new StatusUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeStatusUI(StatusUIViewModel viewModel) {
        // The actions must be set before the model is used, or executing its commands reaches no
        // handler.
        viewModel.LoadStatusUI.Action = LoadStatusUIHandler;
        viewModel.SaveStatusUI.Action = SaveStatusUIHandler;
        viewModel.UnlockCharacter.Action = UnlockCharacterHandler;
        viewModel.ChangeEquipState.Action = ChangeEquipStateHandler;
        viewModel.SelectCharacter.Action = SelectCharacterHandler;
        viewModel.SelectLeft.Action = SelectLeftHandler;
        viewModel.SelectRight.Action = SelectRightHandler;
        viewModel.ReloadStatusUI.Action = ReloadStatusUIHandler;
        this.StatusUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.StatusUIViewModelManager.Remove(viewModel);
    }

    public virtual void LoadStatusUI(StatusUIViewModel viewModel) {

    }

    public virtual void LoadStatusUIHandler(LoadStatusUICommand command) {
        // The as cast yields null when Sender is not a StatusUIViewModel, so overrides have to
        // handle a null model, as the derived controller does.
        this.LoadStatusUI((command.Sender as StatusUIViewModel));
    }

    public virtual void SaveStatusUI(StatusUIViewModel viewModel) {

    }

    public virtual void SaveStatusUIHandler(SaveStatusUICommand command) {
        this.SaveStatusUI((command.Sender as StatusUIViewModel));
    }

    public virtual void UnlockCharacter(StatusUIViewModel viewModel, string arg) {

    }

    public virtual void UnlockCharacterHandler(UnlockCharacterCommand command) {
        // Argument is passed unchanged; for this command it is a character name.
        this.UnlockCharacter((command.Sender as StatusUIViewModel), command.Argument);
    }

    public virtual void ChangeEquipState(StatusUIViewModel viewModel, string arg) {

    }

    public virtual void ChangeEquipStateHandler(ChangeEquipStateCommand command) {
        // Argument is the slot string that the override parses.
        this.ChangeEquipState((command.Sender as StatusUIViewModel), command.Argument);
    }

    public virtual void SelectCharacter(StatusUIViewModel viewModel, int arg) {

    }

    public virtual void SelectCharacterHandler(SelectCharacterCommand command) {
        // Argument is a list index; range checks are left to the override.
        this.SelectCharacter((command.Sender as StatusUIViewModel), command.Argument);
    }

    public virtual void SelectLeft(StatusUIViewModel viewModel) {

    }

    public virtual void SelectLeftHandler(SelectLeftCommand command) {
        this.SelectLeft((command.Sender as StatusUIViewModel));
    }

    public virtual void SelectRight(StatusUIViewModel viewModel) {

    }

    public virtual void SelectRightHandler(SelectRightCommand command) {
        this.SelectRight((command.Sender as StatusUIViewModel));
    }

    public virtual void ReloadStatusUI(StatusUIViewModel viewModel) {

    }

    public virtual void ReloadStatusUIHandler(ReloadStatusUICommand command) {
        this.ReloadStatusUI((command.Sender as StatusUIViewModel));
    }

}
