/*
 * Registers the event system in the container: one view model manager and one controller each for
 * the game, event, quest, direction and tutorial managers, then the single game manager view model
 * under "GameManager". Every controller and the game manager are built lazily by their property
 * getters, so the first read inside Load creates them unless a controller was assigned beforehand.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Loads the event system: the game manager with its event, quest, direction and tutorial
/// managers, their controllers, and the one "GameManager" instance.
/// </summary>
public class EventSystemLoaderBase : SystemLoader
{
    GameManagerViewModel _GameManager;

    [Inject("GameManager")]
    public virtual GameManagerViewModel GameManager
    {
        // Built once on first read with the identifier "GameManager" and kept in the field; later
        // reads return the same instance.
        get { return _GameManager ?? (_GameManager = this.CreateViewModel<GameManagerViewModel>("GameManager")); }
        // Assignments are discarded, so the lazily built instance is the only one this loader
        // hands out.
        set { }
    }
    GameManagerController _GameManagerController;

    [Inject]
    public virtual GameManagerController GameManagerController
    {
        // Created through the container on first read; with 'as', a result of another type leaves
        // null and the next read tries again. An assigned controller replaces the lazy one.
        get { return _GameManagerController ?? (_GameManagerController = Container.CreateInstance(typeof(GameManagerController)) as GameManagerController); }
        set { _GameManagerController = value; }
    }
    EventManagerController _EventManagerController;

    [Inject]
    public virtual EventManagerController EventManagerController
    {
        get { return _EventManagerController ?? (_EventManagerController = Container.CreateInstance(typeof(EventManagerController)) as EventManagerController); }
        set { _EventManagerController = value; }
    }
    QuestManagerController _QuestManagerController;

    [Inject]
    public virtual QuestManagerController QuestManagerController
    {
        get { return _QuestManagerController ?? (_QuestManagerController = Container.CreateInstance(typeof(QuestManagerController)) as QuestManagerController); }
        set { _QuestManagerController = value; }
    }
    DirectionManagerController _DirectionManagerController;

    [Inject]
    public virtual DirectionManagerController DirectionManagerController
    {
        get { return _DirectionManagerController ?? (_DirectionManagerController = Container.CreateInstance(typeof(DirectionManagerController)) as DirectionManagerController); }
        set { _DirectionManagerController = value; }
    }
    TutorialManagerController _TutorialManagerController;

    [Inject]
    public virtual TutorialManagerController TutorialManagerController
    {
        get { return _TutorialManagerController ?? (_TutorialManagerController = Container.CreateInstance(typeof(TutorialManagerController)) as TutorialManagerController); }
        set { _TutorialManagerController = value; }
    }

    public override void Load()
    {
        // Each manager is registered before its controller property is read as the next argument,
        // so a lazily built controller is created only after its own type's manager is in the
        // container.
        MVVMKernelExtensions.RegisterViewModelManager<GameManagerViewModel>(Container, new ViewModelManager<GameManagerViewModel>());
        MVVMKernelExtensions.RegisterController<GameManagerController>(Container, GameManagerController);
        MVVMKernelExtensions.RegisterViewModelManager<EventManagerViewModel>(Container, new ViewModelManager<EventManagerViewModel>());
        MVVMKernelExtensions.RegisterController<EventManagerController>(Container, EventManagerController);
        MVVMKernelExtensions.RegisterViewModelManager<QuestManagerViewModel>(Container, new ViewModelManager<QuestManagerViewModel>());
        MVVMKernelExtensions.RegisterController<QuestManagerController>(Container, QuestManagerController);
        MVVMKernelExtensions.RegisterViewModelManager<DirectionManagerViewModel>(Container, new ViewModelManager<DirectionManagerViewModel>());
        MVVMKernelExtensions.RegisterController<DirectionManagerController>(Container, DirectionManagerController);
        MVVMKernelExtensions.RegisterViewModelManager<TutorialManagerViewModel>(Container, new ViewModelManager<TutorialManagerViewModel>());
        MVVMKernelExtensions.RegisterController<TutorialManagerController>(Container, TutorialManagerController);
        // Last step: reading GameManager here creates the model after all controllers are
        // registered, under the same name the controllers inject it by.
        MVVMKernelExtensions.RegisterViewModel<GameManagerViewModel>(Container, GameManager, "GameManager");
    }
}
