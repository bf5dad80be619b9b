/*
 * Keeps the "MinigameUI" manager in step with the overlay's view models: Initialize adds each one
 * after the BaseUIController setup, and DisposingViewModel removes it after the base teardown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the minigame overlay's view models; only the base UI commands apply.
/// </summary>
public class MinigameUIControllerBase : BaseUIController {

    private uFrame.MVVM.IViewModelManager _MinigameUIViewModelManager;

    public MinigameUIControllerBase() {

    }

    [Inject(@"MinigameUI")]
    public uFrame.MVVM.IViewModelManager MinigameUIViewModelManager {
        get {
            return this._MinigameUIViewModelManager;
        }
        set {
            this._MinigameUIViewModelManager = value;
        }
    }

    public IEnumerable<MinigameUIViewModel> MinigameUIViewModels {
        get {
            // Filtered lazily on each enumeration, so view models added or removed later show up
            // without any refresh.
            return this.MinigameUIViewModelManager.OfType<MinigameUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeMinigameUI(((MinigameUIViewModel)(viewModel)));
    }

    public virtual MinigameUIViewModel CreateMinigameUI() {
        // Each view model gets a new GUID string as its identifier; the cast relies on Create
        // producing what CreateEmpty builds.
        return ((MinigameUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new MinigameUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeMinigameUI(MinigameUIViewModel viewModel) {
        this.MinigameUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        // Removal comes after the base call, so the view model is still listed while the base
        // disposes it.
        this.MinigameUIViewModelManager.Remove(viewModel);
    }

}
