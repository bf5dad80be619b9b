/*
 * Registers five view-model/controller pairs and one named OZPlayer view model with the container
 * when Load runs. Each controller property builds its controller through Container.CreateInstance
 * on first read, unless its setter has already been given one. Load reads every controller
 * property, so any controller not set beforehand is created during Load.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class CharacterSystemLoaderBase : SystemLoader
{
    OZPlayerViewModel _OZPlayer;

    [Inject("OZPlayer")]
    public virtual OZPlayerViewModel OZPlayer
    {
        // On first read this creates a view model named "OZPlayer" and caches it; later reads
        // return that same instance.
        get { return _OZPlayer ?? (_OZPlayer = this.CreateViewModel<OZPlayerViewModel>("OZPlayer")); }
        // The setter stores nothing, so an injected value never replaces the instance the getter
        // creates.
        set { } 
    }
    BaseCharacterController _BaseCharacterController;

	[Inject]
	public virtual BaseCharacterController BaseCharacterController
	{
		// The result is cached only if it is non-null. If the `as` cast yields null, the next read
		// calls CreateInstance again. The other four controller getters follow the same pattern.
		get { return _BaseCharacterController ?? (_BaseCharacterController = Container.CreateInstance(typeof(BaseCharacterController)) as BaseCharacterController) ; }
		set { _BaseCharacterController = value; }
	}    BaseObjectController _BaseObjectController;

	[Inject]
	public virtual BaseObjectController BaseObjectController
	{
		get { return _BaseObjectController ?? (_BaseObjectController = Container.CreateInstance(typeof(BaseObjectController)) as BaseObjectController) ; }
		set { _BaseObjectController = value; }
	}    OZCharacterController _OZCharacterController;

	[Inject]
	public virtual OZCharacterController OZCharacterController
	{
		get { return _OZCharacterController ?? (_OZCharacterController = Container.CreateInstance(typeof(OZCharacterController)) as OZCharacterController) ; }
		set { _OZCharacterController = value; }
	}    OZPlayerController _OZPlayerController;

	[Inject]
	public virtual OZPlayerController OZPlayerController
	{
		get { return _OZPlayerController ?? (_OZPlayerController = Container.CreateInstance(typeof(OZPlayerController)) as OZPlayerController) ; }
		set { _OZPlayerController = value; }
	}    OZNPCController _OZNPCController;

	[Inject]
	public virtual OZNPCController OZNPCController
	{
		get { return _OZNPCController ?? (_OZNPCController = Container.CreateInstance(typeof(OZNPCController)) as OZNPCController) ; }
		set { _OZNPCController = value; }
	}    public override void Load()
    {
        // Each view model type gets a new manager, followed by its controller. The controller is
        // read through its property, so it is created here if nothing was set earlier.
        MVVMKernelExtensions.RegisterViewModelManager<BaseCharacterViewModel>(Container, new ViewModelManager<BaseCharacterViewModel>());
        MVVMKernelExtensions.RegisterController<BaseCharacterController>(Container,BaseCharacterController);
        MVVMKernelExtensions.RegisterViewModelManager<BaseObjectViewModel>(Container, new ViewModelManager<BaseObjectViewModel>());
        MVVMKernelExtensions.RegisterController<BaseObjectController>(Container,BaseObjectController);
        MVVMKernelExtensions.RegisterViewModelManager<OZCharacterViewModel>(Container, new ViewModelManager<OZCharacterViewModel>());
        MVVMKernelExtensions.RegisterController<OZCharacterController>(Container,OZCharacterController);
        MVVMKernelExtensions.RegisterViewModelManager<OZPlayerViewModel>(Container, new ViewModelManager<OZPlayerViewModel>());
        MVVMKernelExtensions.RegisterController<OZPlayerController>(Container,OZPlayerController);
        MVVMKernelExtensions.RegisterViewModelManager<OZNPCViewModel>(Container, new ViewModelManager<OZNPCViewModel>());
        MVVMKernelExtensions.RegisterController<OZNPCController>(Container,OZNPCController);
        // The cached OZPlayer instance is registered under the same "OZPlayer" key that its Inject
        // attribute uses.
        MVVMKernelExtensions.RegisterViewModel<OZPlayerViewModel>(Container,OZPlayer, "OZPlayer");
    }
}
