using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Controller of every panel: wires the Show, Hide, Hidden and Close commands of each BaseUI view
/// model to the virtual methods below, which BaseUIController and the derived controllers override.
/// </summary>
public class BaseUIControllerBase : uFrame.MVVM.Controller {
    
    private uFrame.MVVM.IViewModelManager _BaseUIViewModelManager;
    
    public BaseUIControllerBase() {
        
    }
    
    [Inject(@"BaseUI")]
    public uFrame.MVVM.IViewModelManager BaseUIViewModelManager {
        get {
            return this._BaseUIViewModelManager;
        }
        set {
            this._BaseUIViewModelManager = value;
        }
    }
    
    public IEnumerable<BaseUIViewModel> BaseUIViewModels {
        get {
            return this.BaseUIViewModelManager.OfType<BaseUIViewModel>();
        }
    }
    
    public override void Setup() {
        base.Setup();
    }
    
    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBaseUI(((BaseUIViewModel)(viewModel)));
    }
    
    public virtual BaseUIViewModel CreateBaseUI() {
        return ((BaseUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }
    
    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new BaseUIViewModel(this.EventAggregator);
    }
    
    public virtual void InitializeBaseUI(BaseUIViewModel viewModel) {
        // Every panel of a derived type passes here too, so each is listed in the BaseUI manager
        // as well as in its own.
        viewModel.Show.Action = this.ShowHandler;
        viewModel.Hide.Action = this.HideHandler;
        viewModel.Hidden.Action = this.HiddenHandler;
        viewModel.Close.Action = this.CloseHandler;
        this.BaseUIViewModelManager.Add(viewModel);
    }
    
    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.BaseUIViewModelManager.Remove(viewModel);
    }
    
    public virtual void Show(BaseUIViewModel viewModel) {
    }
    
    public virtual void Hide(BaseUIViewModel viewModel) {
    }
    
    public virtual void Hidden(BaseUIViewModel viewModel) {
    }
    
    public virtual void Close(BaseUIViewModel viewModel) {
    }
    
    public virtual void ShowHandler(ShowCommand command) {
        this.Show((command.Sender as BaseUIViewModel));
    }
    
    public virtual void HideHandler(HideCommand command) {
        this.Hide((command.Sender as BaseUIViewModel));
    }
    
    public virtual void HiddenHandler(HiddenCommand command) {
        this.Hidden((command.Sender as BaseUIViewModel));
    }
    
    public virtual void CloseHandler(CloseCommand command) {
        this.Close((command.Sender as BaseUIViewModel));
    }
}
