/*
 * Generated controller base for field objects. Initialize casts each model to BaseObjectViewModel,
 * points its SetupObject, SetObjectStatus and Refresh signals at the handler methods here, and
 * adds it to the manager injected as "BaseObject". A command fired on such a model reaches its
 * handler. The handler casts the sender back and calls the matching empty virtual method, which
 * BaseObjectController overrides. DisposingViewModel removes the model from the same manager.
 * GameManager is only injected and held here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

public class BaseObjectControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _BaseObjectViewModelManager;
    
    public BaseObjectControllerBase() {
        
    }
    
    [Inject(@"BaseObject")]
    public uFrame.MVVM.IViewModelManager BaseObjectViewModelManager {
        get {
            return this._BaseObjectViewModelManager;
        }
        set {
            this._BaseObjectViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Filtered lazily on each enumeration, so it reflects every add and remove made so far; models
    /// of derived types are included because OfType matches subclasses.
    /// </summary>
    public IEnumerable<BaseObjectViewModel> BaseObjectViewModels {
        get {
            return this.BaseObjectViewModelManager.OfType<BaseObjectViewModel>();
        }
    }
    
    private GameManagerViewModel _GameManager;
    
    /// <summary>
    /// The game manager instance, injected by name for the object controllers (portals add
    /// themselves to its PortalCollection and read its quest state).
    /// </summary>
    [Inject(@"GameManager")]
    public virtual GameManagerViewModel GameManager {
        get {
            return this._GameManager;
        }
        set {
            this._GameManager = value;
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for a model that is not a BaseObjectViewModel, so
        // the models handed in must match what CreateEmpty builds.
        this.InitializeBaseObject(((BaseObjectViewModel)(viewModel)));
    }
    
    public virtual BaseObjectViewModel CreateBaseObject() {
        // A new GUID string is the identifier, so each call passes a different one.
        return ((BaseObjectViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new BaseObjectViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeBaseObject(BaseObjectViewModel viewModel) {
        // Every object command of every derived view model is handled by this controller chain.
        viewModel.SetupObject.Action = SetupObjectHandler;
        viewModel.SetObjectStatus.Action = SetObjectStatusHandler;
        viewModel.Refresh.Action = RefreshHandler;
        this.BaseObjectViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BaseObjectViewModelManager.Remove(viewModel);
    }
    
    public virtual void SetupObject(BaseObjectViewModel viewModel, GameObject arg) {
        
    }
    
    public virtual void SetObjectStatus(BaseObjectViewModel viewModel, ObjectStatus arg) {
        
    }
    
    public virtual void Refresh(BaseObjectViewModel viewModel) {
        
    }
    
    public virtual void SetupObjectHandler(SetupObjectCommand command) {
        // The as-cast yields null for a sender of another type, and that null is passed straight
        // on to SetupObject.
        this.SetupObject((command.Sender as BaseObjectViewModel), command.Argument);
    }
    
    public virtual void SetObjectStatusHandler(SetObjectStatusCommand command) {
        // Here too a non-matching sender arrives as null; BaseObjectController's SetObjectStatus
        // override checks for it before setting the status.
        this.SetObjectStatus((command.Sender as BaseObjectViewModel), command.Argument);
    }
    
    public virtual void RefreshHandler(RefreshCommand command) {
        this.Refresh((command.Sender as BaseObjectViewModel));
    }
}
