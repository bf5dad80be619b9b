/*
 * Routes the quest manager's six commands to overridable methods: InitializeQuestManager points
 * each command's Action at a handler, and each handler takes the command's Sender as a
 * QuestManagerViewModel, plus its Argument where it has one, and calls the matching virtual
 * method. Those methods are empty here; QuestManagerController supplies quest setup, completion,
 * reset and refresh, quest data loading and the achievement check. Initialized view models stay in
 * the injected "QuestManager" manager until they are disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Controller of the quest manager: binds its quest commands.
/// </summary>
public class QuestManagerControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _QuestManagerViewModelManager;
    
    private GameManagerViewModel _GameManager;
    
    public QuestManagerControllerBase() {
        
    }
    
    [Inject(@"QuestManager")]
    public uFrame.MVVM.IViewModelManager QuestManagerViewModelManager {
        get {
            return this._QuestManagerViewModelManager;
        }
        set {
            this._QuestManagerViewModelManager = value;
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
    
    public IEnumerable<QuestManagerViewModel> QuestManagerViewModels {
        get {
            return this.QuestManagerViewModelManager.OfType<QuestManagerViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeQuestManager(((QuestManagerViewModel)(viewModel)));
    }
    
    public virtual QuestManagerViewModel CreateQuestManager() {
        // Create is given a new GUID string as the identifier, so no two calls share one; the
        // result is cast back to the quest manager type.
        return ((QuestManagerViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new QuestManagerViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeQuestManager(QuestManagerViewModel viewModel) {
        // These bindings connect each command to this controller, and they are made for every view
        // model Initialize receives, before it joins the manager.
        viewModel.SetupQuest.Action = this.SetupQuestHandler;
        viewModel.CompleteQuest.Action = this.CompleteQuestHandler;
        viewModel.ResetQuest.Action = this.ResetQuestHandler;
        viewModel.RefreshQuest.Action = this.RefreshQuestHandler;
        viewModel.LoadQuestData.Action = this.LoadQuestDataHandler;
        viewModel.CheckAndUnlockQuestAchievement.Action = this.CheckAndUnlockQuestAchievementHandler;
        this.QuestManagerViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // The base cleanup runs first, then the view model leaves the manager so
        // QuestManagerViewModels no longer yields it.
        this.QuestManagerViewModelManager.Remove(viewModel);
    }
    
    public virtual void SetupQuest(QuestManagerViewModel viewModel, OZEventSerial arg) {
    }
    
    public virtual void CompleteQuest(QuestManagerViewModel viewModel) {
    }
    
    public virtual void ResetQuest(QuestManagerViewModel viewModel) {
    }
    
    public virtual void RefreshQuest(QuestManagerViewModel viewModel, OZQuestInfo arg) {
    }
    
    public virtual void LoadQuestData(QuestManagerViewModel viewModel) {
    }
    
    public virtual void CheckAndUnlockQuestAchievement(QuestManagerViewModel viewModel, int arg) {
    }
    
    public virtual void SetupQuestHandler(SetupQuestCommand command) {
        // The as-cast yields null for a Sender of another type, and QuestManagerController's
        // SetupQuest reads the view model's CurQuestInfo straight away, so the Sender must be the
        // quest manager view model.
        this.SetupQuest((command.Sender as QuestManagerViewModel), command.Argument);
    }
    
    public virtual void CompleteQuestHandler(CompleteQuestCommand command) {
        this.CompleteQuest((command.Sender as QuestManagerViewModel));
    }
    
    public virtual void ResetQuestHandler(ResetQuestCommand command) {
        this.ResetQuest((command.Sender as QuestManagerViewModel));
    }
    
    public virtual void RefreshQuestHandler(RefreshQuestCommand command) {
        this.RefreshQuest((command.Sender as QuestManagerViewModel), command.Argument);
    }
    
    public virtual void LoadQuestDataHandler(LoadQuestDataCommand command) {
        this.LoadQuestData((command.Sender as QuestManagerViewModel));
    }
    
    public virtual void CheckAndUnlockQuestAchievementHandler(CheckAndUnlockQuestAchievementCommand command) {
        // Argument is the quest number; QuestManagerController's CompleteQuest issues this after a
        // quest's last entry, passing the quest serial's eventNum.
        this.CheckAndUnlockQuestAchievement((command.Sender as QuestManagerViewModel), command.Argument);
    }
}
