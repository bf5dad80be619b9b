using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Registers the game UI's view model managers and controllers (HUD, game messages and their
/// pieces, system message, pause menu, language picker, OX window, the quest book and its nodes)
/// and their shared named view models. The popup base, the modal popup and the other screens are registered by
/// UISubsystemLoaderBase, the BaseUI manager and controller by DebugSystemLoaderBase.
/// </summary>
public class UISystemLoaderBase : SystemLoader
{
    private GameHUDUIViewModel _GameHUDUI;

    /// <summary>
    /// The shared "GameHUDUI" view model, injected and bound by that name (a view binds to it when
    /// its
    /// identifier is "GameHUDUI"). Created on the first read; an assigned value is ignored.
    /// </summary>
    [Inject("GameHUDUI")]
    public virtual GameHUDUIViewModel GameHUDUI
    {
        get { return _GameHUDUI ?? (_GameHUDUI = this.CreateViewModel<GameHUDUIViewModel>("GameHUDUI")); }
        set { }
    }

    private GameMessageUIViewModel _GameMessageUI;

    /// <summary>
    /// The shared "GameMessageUI" view model, injected and bound by that name (a view binds to it
    /// when its
    /// identifier is "GameMessageUI"). Created on the first read; an assigned value is ignored.
    /// </summary>
    [Inject("GameMessageUI")]
    public virtual GameMessageUIViewModel GameMessageUI
    {
        get { return _GameMessageUI ?? (_GameMessageUI = this.CreateViewModel<GameMessageUIViewModel>("GameMessageUI")); }
        set { }
    }

    private PauseUIViewModel _PauseUI;

    /// <summary>
    /// The shared "PauseUI" view model, injected and bound by that name (a view binds to it when
    /// its
    /// identifier is "PauseUI"). Created on the first read; an assigned value is ignored.
    /// </summary>
    [Inject("PauseUI")]
    public virtual PauseUIViewModel PauseUI
    {
        get { return _PauseUI ?? (_PauseUI = this.CreateViewModel<PauseUIViewModel>("PauseUI")); }
        set { }
    }

    private LanguageUIViewModel _LanguageUI;

    /// <summary>
    /// The shared "LanguageUI" view model, injected and bound by that name (a view binds to it when
    /// its
    /// identifier is "LanguageUI"). Created on the first read; an assigned value is ignored.
    /// </summary>
    [Inject("LanguageUI")]
    public virtual LanguageUIViewModel LanguageUI
    {
        get { return _LanguageUI ?? (_LanguageUI = this.CreateViewModel<LanguageUIViewModel>("LanguageUI")); }
        set { }
    }

    private OXWindowUIViewModel _OXWindowUI;

    /// <summary>
    /// The shared "OXWindowUI" view model, injected and bound by that name (a view binds to it when
    /// its
    /// identifier is "OXWindowUI"). Created on the first read; an assigned value is ignored.
    /// </summary>
    [Inject("OXWindowUI")]
    public virtual OXWindowUIViewModel OXWindowUI
    {
        get { return _OXWindowUI ?? (_OXWindowUI = this.CreateViewModel<OXWindowUIViewModel>("OXWindowUI")); }
        set { }
    }

    private SystemMessageUIViewModel _SystemMessageUI;

    /// <summary>
    /// The shared "SystemMessageUI" view model, injected and bound by that name (a view binds to it
    /// when its
    /// identifier is "SystemMessageUI"). Created on the first read; an assigned value is ignored.
    /// </summary>
    [Inject("SystemMessageUI")]
    public virtual SystemMessageUIViewModel SystemMessageUI
    {
        get { return _SystemMessageUI ?? (_SystemMessageUI = this.CreateViewModel<SystemMessageUIViewModel>("SystemMessageUI")); }
        set { }
    }

    private GameHUDUIController _GameHUDUIController;

    [Inject]
    public virtual GameHUDUIController GameHUDUIController
    {
        get { return _GameHUDUIController ?? (_GameHUDUIController = Container.CreateInstance(typeof(GameHUDUIController)) as GameHUDUIController); }
        set { _GameHUDUIController = value; }
    }

    private GameMessageUIController _GameMessageUIController;

    [Inject]
    public virtual GameMessageUIController GameMessageUIController
    {
        get { return _GameMessageUIController ?? (_GameMessageUIController = Container.CreateInstance(typeof(GameMessageUIController)) as GameMessageUIController); }
        set { _GameMessageUIController = value; }
    }

    private GameMessagePieceController _GameMessagePieceController;

    [Inject]
    public virtual GameMessagePieceController GameMessagePieceController
    {
        get { return _GameMessagePieceController ?? (_GameMessagePieceController = Container.CreateInstance(typeof(GameMessagePieceController)) as GameMessagePieceController); }
        set { _GameMessagePieceController = value; }
    }

    private SystemMessageUIController _SystemMessageUIController;

    [Inject]
    public virtual SystemMessageUIController SystemMessageUIController
    {
        get { return _SystemMessageUIController ?? (_SystemMessageUIController = Container.CreateInstance(typeof(SystemMessageUIController)) as SystemMessageUIController); }
        set { _SystemMessageUIController = value; }
    }

    private PauseUIController _PauseUIController;

    [Inject]
    public virtual PauseUIController PauseUIController
    {
        get { return _PauseUIController ?? (_PauseUIController = Container.CreateInstance(typeof(PauseUIController)) as PauseUIController); }
        set { _PauseUIController = value; }
    }

    private LanguageUIController _LanguageUIController;

    [Inject]
    public virtual LanguageUIController LanguageUIController
    {
        get { return _LanguageUIController ?? (_LanguageUIController = Container.CreateInstance(typeof(LanguageUIController)) as LanguageUIController); }
        set { _LanguageUIController = value; }
    }

    private QuestUIViewModel _QuestUI;

    /// <summary>The shared "QuestUI" view model (the quest book), injected and bound by that name.</summary>
    [Inject("QuestUI")]
    public virtual QuestUIViewModel QuestUI
    {
        get { return _QuestUI ?? (_QuestUI = this.CreateViewModel<QuestUIViewModel>("QuestUI")); }
        set { }
    }

    private QuestUIController _QuestUIController;

    [Inject]
    public virtual QuestUIController QuestUIController
    {
        get { return _QuestUIController ?? (_QuestUIController = Container.CreateInstance(typeof(QuestUIController)) as QuestUIController); }
        set { _QuestUIController = value; }
    }

    private QuestNodeController _QuestNodeController;

    [Inject]
    public virtual QuestNodeController QuestNodeController
    {
        get { return _QuestNodeController ?? (_QuestNodeController = Container.CreateInstance(typeof(QuestNodeController)) as QuestNodeController); }
        set { _QuestNodeController = value; }
    }

    private OXWindowUIController _OXWindowUIController;

    [Inject]
    public virtual OXWindowUIController OXWindowUIController
    {
        get { return _OXWindowUIController ?? (_OXWindowUIController = Container.CreateInstance(typeof(OXWindowUIController)) as OXWindowUIController); }
        set { _OXWindowUIController = value; }
    }

    /// <summary>
    /// Each view model type's manager is registered just before its controller; the named view
    /// models come last, once their managers exist.
    /// </summary>
    public override void Load()
    {
        Container.RegisterViewModelManager<GameHUDUIViewModel>(new ViewModelManager<GameHUDUIViewModel>());
        Container.RegisterController<GameHUDUIController>(this.GameHUDUIController);
        Container.RegisterViewModelManager<GameMessageUIViewModel>(new ViewModelManager<GameMessageUIViewModel>());
        Container.RegisterController<GameMessageUIController>(this.GameMessageUIController);
        Container.RegisterViewModelManager<GameMessagePieceViewModel>(new ViewModelManager<GameMessagePieceViewModel>());
        Container.RegisterController<GameMessagePieceController>(this.GameMessagePieceController);
        Container.RegisterViewModelManager<SystemMessageUIViewModel>(new ViewModelManager<SystemMessageUIViewModel>());
        Container.RegisterController<SystemMessageUIController>(this.SystemMessageUIController);
        Container.RegisterViewModelManager<PauseUIViewModel>(new ViewModelManager<PauseUIViewModel>());
        Container.RegisterController<PauseUIController>(this.PauseUIController);
        Container.RegisterViewModelManager<LanguageUIViewModel>(new ViewModelManager<LanguageUIViewModel>());
        Container.RegisterController<LanguageUIController>(this.LanguageUIController);
        Container.RegisterViewModelManager<OXWindowUIViewModel>(new ViewModelManager<OXWindowUIViewModel>());
        Container.RegisterController<OXWindowUIController>(this.OXWindowUIController);
        Container.RegisterViewModelManager<QuestUIViewModel>(new ViewModelManager<QuestUIViewModel>());
        Container.RegisterController<QuestUIController>(this.QuestUIController);
        Container.RegisterViewModelManager<QuestNodeViewModel>(new ViewModelManager<QuestNodeViewModel>());
        Container.RegisterController<QuestNodeController>(this.QuestNodeController);
        Container.RegisterViewModel<GameHUDUIViewModel>(this.GameHUDUI, "GameHUDUI");
        Container.RegisterViewModel<GameMessageUIViewModel>(this.GameMessageUI, "GameMessageUI");
        Container.RegisterViewModel<PauseUIViewModel>(this.PauseUI, "PauseUI");
        Container.RegisterViewModel<LanguageUIViewModel>(this.LanguageUI, "LanguageUI");
        Container.RegisterViewModel<OXWindowUIViewModel>(this.OXWindowUI, "OXWindowUI");
        Container.RegisterViewModel<SystemMessageUIViewModel>(this.SystemMessageUI, "SystemMessageUI");
        Container.RegisterViewModel<QuestUIViewModel>(this.QuestUI, "QuestUI");
    }
}
