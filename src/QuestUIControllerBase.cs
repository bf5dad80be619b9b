/*
 * Routes the quest book UI's six commands to overridable methods: InitializeQuestUI binds each
 * command's Action to a handler, and each handler passes the command's Sender, as a
 * QuestUIViewModel, to the matching virtual method. The methods are empty here; QuestUIController
 * overrides the four that size, gain, rebuild and clear the progress nodes, while CompleteQuestUI
 * and SlidingShow stay empty in it. InitializeQuestUI binds and registers, whereas
 * InitilizeQuestUI is the body of a command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class QuestUIControllerBase : BaseUIController {
    
    private uFrame.MVVM.IViewModelManager _QuestUIViewModelManager;
    
    private QuestUIViewModel _QuestUI;
    
    public QuestUIControllerBase() {
        
    }
    
    [Inject(@"QuestUI")]
    public uFrame.MVVM.IViewModelManager QuestUIViewModelManager {
        get {
            return this._QuestUIViewModelManager;
        }
        set {
            this._QuestUIViewModelManager = value;
        }
    }
    
    /// <summary>
    /// The same name, "QuestUI", also supplies this single view model; QuestUIController's Setup
    /// executes RefreshQuestNode on it when a RefreshQuestNodeCommand arrives, skipping the call
    /// while it is null.
    /// </summary>
    [Inject(@"QuestUI")]
    public QuestUIViewModel QuestUI {
        get {
            return this._QuestUI;
        }
        set {
            this._QuestUI = value;
        }
    }
    
    public IEnumerable<QuestUIViewModel> QuestUIViewModels {
        get {
            return this.QuestUIViewModelManager.OfType<QuestUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Runs after the base initialization; the cast throws for any other view model type.
        this.InitializeQuestUI(((QuestUIViewModel)(viewModel)));
    }
    
    public virtual QuestUIViewModel CreateQuestUI() {
        return ((QuestUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new QuestUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeQuestUI(QuestUIViewModel viewModel) {
        // Every command is bound before the view model joins the manager.
        viewModel.InitilizeQuestUI.Action = InitilizeQuestUIHandler;
        viewModel.DrawQuestNode.Action = DrawQuestNodeHandler;
        viewModel.RefreshQuestNode.Action = RefreshQuestNodeHandler;
        viewModel.ResetQuestNode.Action = ResetQuestNodeHandler;
        viewModel.CompleteQuestUI.Action = CompleteQuestUIHandler;
        viewModel.SlidingShow.Action = SlidingShowHandler;
        this.QuestUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.QuestUIViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// QuestUIController overrides this to size the node list to the current quest's entry count
    /// with no node gained.
    /// </summary>
    public virtual void InitilizeQuestUI(QuestUIViewModel viewModel) {
    }
    
    public virtual void DrawQuestNode(QuestUIViewModel viewModel) {
    }
    
    public virtual void RefreshQuestNode(QuestUIViewModel viewModel) {
    }
    
    public virtual void ResetQuestNode(QuestUIViewModel viewModel) {
    }
    
    public virtual void CompleteQuestUI(QuestUIViewModel viewModel) {
    }
    
    public virtual void SlidingShow(QuestUIViewModel viewModel) {
    }
    
    public virtual void InitilizeQuestUIHandler(InitilizeQuestUICommand command) {
        this.InitilizeQuestUI((command.Sender as QuestUIViewModel));
    }
    
    public virtual void DrawQuestNodeHandler(DrawQuestNodeCommand command) {
        // A Sender of another type arrives as null; QuestUIController's SetupNodes returns early
        // on null, but its DrawQuestNode reads the node collection directly, so the Sender must be
        // the quest UI view model.
        this.DrawQuestNode((command.Sender as QuestUIViewModel));
    }
    
    public virtual void RefreshQuestNodeHandler(RefreshQuestNodeCommand command) {
        this.RefreshQuestNode((command.Sender as QuestUIViewModel));
    }
    
    public virtual void ResetQuestNodeHandler(ResetQuestNodeCommand command) {
        this.ResetQuestNode((command.Sender as QuestUIViewModel));
    }
    
    public virtual void CompleteQuestUIHandler(CompleteQuestUICommand command) {
        this.CompleteQuestUI((command.Sender as QuestUIViewModel));
    }
    
    public virtual void SlidingShowHandler(SlidingShowCommand command) {
        this.SlidingShow((command.Sender as QuestUIViewModel));
    }
}
