/*
 * Keeps a registry of story review popup view models. Initialize casts the view model and hands it
 * to InitializeStoryReviewUI, which adds it to the injected manager; DisposingViewModel removes it
 * after the base disposing step. CreateStoryReviewUI makes one through Create under a fresh GUID
 * identifier. CreateEmpty builds a bare instance that shares the controller's event aggregator.
 * The manager must be injected before any of these methods run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;

/// <summary>
/// Lists the story review popup's view models; only the base popup commands apply.
/// </summary>
public class StoryReviewUIControllerBase : BasePopupUIController {

    private uFrame.MVVM.IViewModelManager _StoryReviewUIViewModelManager;

    public StoryReviewUIControllerBase() {

    }

    [Inject(@"StoryReviewUI")]
    public uFrame.MVVM.IViewModelManager StoryReviewUIViewModelManager {
        get {
            return this._StoryReviewUIViewModelManager;
        }
        set {
            this._StoryReviewUIViewModelManager = value;
        }
    }

    public IEnumerable<StoryReviewUIViewModel> StoryReviewUIViewModels {
        get {
            // OfType filters the manager's contents again on each enumeration, so the result
            // reflects later adds and removes.
            return this.StoryReviewUIViewModelManager.OfType<StoryReviewUIViewModel>();
        }
    }

    public override void Setup() {
        base.Setup();
    }

    public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of another type throws InvalidCastException
        // before anything is registered.
        this.InitializeStoryReviewUI(((StoryReviewUIViewModel)(viewModel)));
    }

    public virtual StoryReviewUIViewModel CreateStoryReviewUI() {
        return ((StoryReviewUIViewModel)(this.Create(Guid.NewGuid().ToString())));
    }

    public override uFrame.MVVM.ViewModel CreateEmpty() {
        return new StoryReviewUIViewModel(this.EventAggregator);
    }

    public virtual void InitializeStoryReviewUI(StoryReviewUIViewModel viewModel) {
        this.StoryReviewUIViewModelManager.Add(viewModel);
    }

    public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
        base.DisposingViewModel(viewModel);
        this.StoryReviewUIViewModelManager.Remove(viewModel);
    }

}
