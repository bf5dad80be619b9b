/*
 * Keeps quest node view models in the manager injected under "QuestNode", adding each when
 * initialized and removing it when disposed; quest nodes carry no commands. QuestUIController
 * calls CreateQuestNode until a quest UI has one node per entry of the current quest, then sets
 * each node's IsActive and IsGained itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

public class QuestNodeControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _QuestNodeViewModelManager;
    
    public QuestNodeControllerBase() {
        
    }
    
    [Inject(@"QuestNode")]
    public uFrame.MVVM.IViewModelManager QuestNodeViewModelManager {
        get {
            return this._QuestNodeViewModelManager;
        }
        set {
            this._QuestNodeViewModelManager = value;
        }
    }
    
    public IEnumerable<QuestNodeViewModel> QuestNodeViewModels {
        get {
            return this.QuestNodeViewModelManager.OfType<QuestNodeViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type makes this cast throw InvalidCastException.
        this.InitializeQuestNode(((QuestNodeViewModel)(viewModel)));
    }
    
    public virtual QuestNodeViewModel CreateQuestNode() {
        // The new GUID string gives every created node its own identifier.
        return ((QuestNodeViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new QuestNodeViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeQuestNode(QuestNodeViewModel viewModel) {
        this.QuestNodeViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.QuestNodeViewModelManager.Remove(viewModel);
    }
}
