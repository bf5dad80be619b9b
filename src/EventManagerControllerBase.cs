/*
 * Links the event manager view model's four commands to overridable controller methods.
 * InitializeEventManager points each command's Action at a handler, the handler unpacks the sender
 * as an EventManagerViewModel and calls the matching empty virtual method, and a subclass puts the
 * behavior in those methods. Each initialized model also joins the injected "EventManager" manager
 * and leaves it again on disposal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Controller of the event manager: binds its event data commands.
/// </summary>
public class EventManagerControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _EventManagerViewModelManager;
    
    private GameManagerViewModel _GameManager;
    
    public EventManagerControllerBase() {
        
    }
    
    [Inject(@"EventManager")]
    public uFrame.MVVM.IViewModelManager EventManagerViewModelManager {
        get {
            return this._EventManagerViewModelManager;
        }
        set {
            this._EventManagerViewModelManager = value;
        }
    }
    
    /// <summary>
    /// Injected under "GameManager"; nothing in this class reads it.
    /// </summary>
    [Inject(@"GameManager")]
    public GameManagerViewModel GameManager {
        get {
            return this._GameManager;
        }
        set {
            this._GameManager = value;
        }
    }
    
    public IEnumerable<EventManagerViewModel> EventManagerViewModels {
        get {
            return this.EventManagerViewModelManager.OfType<EventManagerViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The explicit cast throws InvalidCastException when a model of another type is passed.
        this.InitializeEventManager(((EventManagerViewModel)(viewModel)));
    }
    
    public virtual EventManagerViewModel CreateEventManager() {
        return ((EventManagerViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new EventManagerViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeEventManager(EventManagerViewModel viewModel) {
        // The Actions are set before the model joins the manager, so any model found in the
        // manager already routes its commands here.
        viewModel.SetupEventData.Action = this.SetupEventDataHandler;
        viewModel.RefreshAllEventData.Action = this.RefreshAllEventDataHandler;
        viewModel.ResetAllEventData.Action = this.ResetAllEventDataHandler;
        viewModel.ResetEventData.Action = this.ResetEventDataHandler;
        this.EventManagerViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.EventManagerViewModelManager.Remove(viewModel);
    }
    
    /// <summary>
    /// Empty hooks for a subclass: SetupEventData gets the command's OZEventInfo argument,
    /// RefreshAllEventData the whole command, and the two resets only the sending model.
    /// </summary>
    public virtual void SetupEventData(EventManagerViewModel viewModel, OZEventInfo arg) {
    }
    
    public virtual void RefreshAllEventData(EventManagerViewModel viewModel, RefreshAllEventDataCommand arg) {
    }
    
    public virtual void ResetAllEventData(EventManagerViewModel viewModel) {
    }
    
    public virtual void ResetEventData(EventManagerViewModel viewModel) {
    }
    
    public virtual void SetupEventDataHandler(SetupEventDataCommand command) {
        // With 'as', a sender that is not an EventManagerViewModel arrives as null instead of
        // throwing, so overrides must allow a null model.
        this.SetupEventData((command.Sender as EventManagerViewModel), command.Argument);
    }
    
    public virtual void RefreshAllEventDataHandler(RefreshAllEventDataCommand command) {
        this.RefreshAllEventData((command.Sender as EventManagerViewModel), command);
    }
    
    public virtual void ResetAllEventDataHandler(ResetAllEventDataCommand command) {
        this.ResetAllEventData((command.Sender as EventManagerViewModel));
    }
    
    public virtual void ResetEventDataHandler(ResetEventDataCommand command) {
        this.ResetEventData((command.Sender as EventManagerViewModel));
    }
}
