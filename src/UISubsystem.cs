/*
 * Registers the UI subsystem's view model managers, its controllers and the shared GalleryUI view
 * model with the dependency container. The controllers and the one view model are exposed through
 * lazy properties: each getter creates its instance through the container on first read and caches
 * it in a private field. Load walks the types in a fixed order. For each it registers a new
 * ViewModelManager for the view model type, then the controller returned by the matching property.
 * It finishes by registering the GalleryUI instance under the name "GalleryUI". UISubsystemLoader
 * derives from the base and adds nothing to Load.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;


/// <summary>
/// Every getter and every registration here goes through Container, so the properties and Load can
/// only run once the loader has its container.
/// </summary>
public class UISubsystemLoaderBase : SystemLoader
{
	public UISubsystemLoaderBase()
	{
	}

	#region Controller
	// View Models
	private GalleryUIViewModel _GalleryUI;

	// Controllers
	private BasePopupUIController _BasePopupUIController;
	/// <summary>
	/// Backing fields for the controller properties below; each stays null until its getter creates
	/// an instance or its setter receives one.
	/// </summary>
	private GalleryUIController _GalleryUIController;
	private GalleryUIItemController _GalleryUIItemController;
	private GalleryUIItemDescriptionController _GalleryUIItemDescriptionController;
	private StatusUIController _StatusUIController;
	private StatusUICharacterController _StatusUICharacterController;
	private StatusUICharacterEquipController _StatusUICharacterEquipController;
	private StatusUIStatusController _StatusUIStatusController;
	private IllustUIController _IllustUIController;
	private IllustUIIllustController _IllustUIIllustController;
	private MinigameUIController _MinigameUIController;
	private BuffUIController _BuffUIController;
	private EndingUIController _EndingUIController;
	private FieldCamControlController _FieldCamControlController;
	private BasketUIController _BasketUIController;
	private ModalPopupUIController _ModalPopupUIController;
	private StoryReviewUIController _StoryReviewUIController;
	private IAPShopUIController _IAPShopUIController;

	#region ViewModels
	/// <summary>
	/// The injection name matches the name Load uses when it registers this same instance with the
	/// container.
	/// </summary>
	[Inject("GalleryUI")]
	public virtual GalleryUIViewModel GalleryUI
	{
		get
		{
			// The first read creates the view model through CreateViewModel with the identifier
			// "GalleryUI"; later reads return the cached instance.
			if(_GalleryUI == null) _GalleryUI = this.CreateViewModel<GalleryUIViewModel>("GalleryUI");
			return _GalleryUI;
		}
		// The setter body is empty, so assigned values, injected ones included, are discarded and
		// the getter's own instance is kept.
		set
		{
			
		}
	}
	
	#endregion

	#region Controllers
	/// <summary>
	/// Lazy controller property: a value given to the setter replaces the cached instance, and if
	/// none was given, the first get creates one.
	/// </summary>
	[Inject]
	public virtual BasePopupUIController BasePopupUIController
	{
		get
		{
			// The as-cast yields null if the created object is not a BasePopupUIController; the
			// field then stays null and the next get tries creation again.
			if(_BasePopupUIController == null) _BasePopupUIController = Container.CreateInstance(typeof(BasePopupUIController)) as BasePopupUIController;
			return _BasePopupUIController;
		}
		set
		{
			// Load reads this property when it registers the controller, so an instance assigned
			// before Load runs is the one that gets registered.
			_BasePopupUIController = value;
		}
	}

	/// <summary>
	/// Registered in Load right after the GalleryUIViewModel manager, following the same
	/// get-or-create pattern as the other controller properties.
	/// </summary>
	[Inject]
	public virtual GalleryUIController GalleryUIController
	{
		get
		{
			if(_GalleryUIController == null) _GalleryUIController = Container.CreateInstance(typeof(GalleryUIController)) as GalleryUIController;
			return _GalleryUIController;
		}
		set
		{
			_GalleryUIController = value;
		}
	}

	/// <summary>
	/// Paired in Load with the GalleryUIItemViewModel manager, the item type held in
	/// GalleryUIViewModel.GalleryItemList.
	/// </summary>
	[Inject]
	public virtual GalleryUIItemController GalleryUIItemController
	{
		get
		{
			if(_GalleryUIItemController == null) _GalleryUIItemController = Container.CreateInstance(typeof(GalleryUIItemController)) as GalleryUIItemController;
			return _GalleryUIItemController;
		}
		set
		{
			_GalleryUIItemController = value;
		}
	}

	/// <summary>
	/// Paired in Load with the GalleryUIItemDescriptionViewModel manager.
	/// </summary>
	[Inject]
	public virtual GalleryUIItemDescriptionController GalleryUIItemDescriptionController
	{
		get
		{
			if(_GalleryUIItemDescriptionController == null) _GalleryUIItemDescriptionController = Container.CreateInstance(typeof(GalleryUIItemDescriptionController)) as GalleryUIItemDescriptionController;
			return _GalleryUIItemDescriptionController;
		}
		set
		{
			_GalleryUIItemDescriptionController = value;
		}
	}

	/// <summary>
	/// Paired with the StatusUIViewModel manager; the three StatusUI controllers below are
	/// registered directly after it, in the same order.
	/// </summary>
	[Inject]
	public virtual StatusUIController StatusUIController
	{
		get
		{
			if(_StatusUIController == null) _StatusUIController = Container.CreateInstance(typeof(StatusUIController)) as StatusUIController;
			return _StatusUIController;
		}
		set
		{
			_StatusUIController = value;
		}
	}

	[Inject]
	public virtual StatusUICharacterController StatusUICharacterController
	{
		get
		{
			if(_StatusUICharacterController == null) _StatusUICharacterController = Container.CreateInstance(typeof(StatusUICharacterController)) as StatusUICharacterController;
			return _StatusUICharacterController;
		}
		set
		{
			_StatusUICharacterController = value;
		}
	}

	[Inject]
	public virtual StatusUICharacterEquipController StatusUICharacterEquipController
	{
		get
		{
			if(_StatusUICharacterEquipController == null) _StatusUICharacterEquipController = Container.CreateInstance(typeof(StatusUICharacterEquipController)) as StatusUICharacterEquipController;
			return _StatusUICharacterEquipController;
		}
		set
		{
			_StatusUICharacterEquipController = value;
		}
	}

	[Inject]
	public virtual StatusUIStatusController StatusUIStatusController
	{
		get
		{
			if(_StatusUIStatusController == null) _StatusUIStatusController = Container.CreateInstance(typeof(StatusUIStatusController)) as StatusUIStatusController;
			return _StatusUIStatusController;
		}
		set
		{
			_StatusUIStatusController = value;
		}
	}

	/// <summary>
	/// Paired with the IllustUIViewModel manager; IllustUIIllustController is registered
	/// immediately after it.
	/// </summary>
	[Inject]
	public virtual IllustUIController IllustUIController
	{
		get
		{
			if(_IllustUIController == null) _IllustUIController = Container.CreateInstance(typeof(IllustUIController)) as IllustUIController;
			return _IllustUIController;
		}
		set
		{
			_IllustUIController = value;
		}
	}

	[Inject]
	public virtual IllustUIIllustController IllustUIIllustController
	{
		get
		{
			if(_IllustUIIllustController == null) _IllustUIIllustController = Container.CreateInstance(typeof(IllustUIIllustController)) as IllustUIIllustController;
			return _IllustUIIllustController;
		}
		set
		{
			_IllustUIIllustController = value;
		}
	}

	/// <summary>
	/// Paired in Load with the MinigameUIViewModel manager.
	/// </summary>
	[Inject]
	public virtual MinigameUIController MinigameUIController
	{
		get
		{
			if(_MinigameUIController == null) _MinigameUIController = Container.CreateInstance(typeof(MinigameUIController)) as MinigameUIController;
			return _MinigameUIController;
		}
		set
		{
			_MinigameUIController = value;
		}
	}

	[Inject]
	public virtual BuffUIController BuffUIController
	{
		get
		{
			if(_BuffUIController == null) _BuffUIController = Container.CreateInstance(typeof(BuffUIController)) as BuffUIController;
			return _BuffUIController;
		}
		set
		{
			_BuffUIController = value;
		}
	}

	/// <summary>
	/// Paired in Load with the EndingUIViewModel manager.
	/// </summary>
	[Inject]
	public virtual EndingUIController EndingUIController
	{
		get
		{
			if(_EndingUIController == null) _EndingUIController = Container.CreateInstance(typeof(EndingUIController)) as EndingUIController;
			return _EndingUIController;
		}
		set
		{
			_EndingUIController = value;
		}
	}

	/// <summary>
	/// Paired in Load with the FieldCamControlViewModel manager.
	/// </summary>
	[Inject]
	public virtual FieldCamControlController FieldCamControlController
	{
		get
		{
			if(_FieldCamControlController == null) _FieldCamControlController = Container.CreateInstance(typeof(FieldCamControlController)) as FieldCamControlController;
			return _FieldCamControlController;
		}
		set
		{
			_FieldCamControlController = value;
		}
	}

	[Inject]
	public virtual BasketUIController BasketUIController
	{
		get
		{
			if(_BasketUIController == null) _BasketUIController = Container.CreateInstance(typeof(BasketUIController)) as BasketUIController;
			return _BasketUIController;
		}
		set
		{
			_BasketUIController = value;
		}
	}

	/// <summary>
	/// It and its view model manager are registered after BasketUI and before StoryReviewUI.
	/// </summary>
	[Inject]
	public virtual ModalPopupUIController ModalPopupUIController
	{
		get
		{
			if(_ModalPopupUIController == null) _ModalPopupUIController = Container.CreateInstance(typeof(ModalPopupUIController)) as ModalPopupUIController;
			return _ModalPopupUIController;
		}
		set
		{
			_ModalPopupUIController = value;
		}
	}

	[Inject]
	public virtual StoryReviewUIController StoryReviewUIController
	{
		get
		{
			if(_StoryReviewUIController == null) _StoryReviewUIController = Container.CreateInstance(typeof(StoryReviewUIController)) as StoryReviewUIController;
			return _StoryReviewUIController;
		}
		set
		{
			_StoryReviewUIController = value;
		}
	}

	/// <summary>
	/// The last controller Load registers, directly before the GalleryUI view model instance.
	/// </summary>
	[Inject]
	public virtual IAPShopUIController IAPShopUIController
	{
		get
		{
			if(_IAPShopUIController == null) _IAPShopUIController = Container.CreateInstance(typeof(IAPShopUIController)) as IAPShopUIController;
			return _IAPShopUIController;
		}
		set
		{
			_IAPShopUIController = value;
		}
	}

	#endregion
	#endregion
	/// <summary>
	/// For each of the 18 view model types, a new ViewModelManager is registered first, then the
	/// controller from its property, which creates that controller on first access. Calling Load
	/// again builds new managers but passes the same cached controllers.
	/// </summary>
	public override void Load() {
		// BasePopupUIViewModel gets its own manager even though GalleryUIViewModel derives from
		// it; the derived type is registered separately just below.
		Container.RegisterViewModelManager<BasePopupUIViewModel>(new ViewModelManager<BasePopupUIViewModel>());
		Container.RegisterController<BasePopupUIController>(this.BasePopupUIController);
		Container.RegisterViewModelManager<GalleryUIViewModel>(new ViewModelManager<GalleryUIViewModel>());
		Container.RegisterController<GalleryUIController>(this.GalleryUIController);
		Container.RegisterViewModelManager<GalleryUIItemViewModel>(new ViewModelManager<GalleryUIItemViewModel>());
		Container.RegisterController<GalleryUIItemController>(this.GalleryUIItemController);
		Container.RegisterViewModelManager<GalleryUIItemDescriptionViewModel>(new ViewModelManager<GalleryUIItemDescriptionViewModel>());
		Container.RegisterController<GalleryUIItemDescriptionController>(this.GalleryUIItemDescriptionController);
		Container.RegisterViewModelManager<StatusUIViewModel>(new ViewModelManager<StatusUIViewModel>());
		Container.RegisterController<StatusUIController>(this.StatusUIController);
		Container.RegisterViewModelManager<StatusUICharacterViewModel>(new ViewModelManager<StatusUICharacterViewModel>());
		Container.RegisterController<StatusUICharacterController>(this.StatusUICharacterController);
		Container.RegisterViewModelManager<StatusUICharacterEquipViewModel>(new ViewModelManager<StatusUICharacterEquipViewModel>());
		Container.RegisterController<StatusUICharacterEquipController>(this.StatusUICharacterEquipController);
		Container.RegisterViewModelManager<StatusUIStatusViewModel>(new ViewModelManager<StatusUIStatusViewModel>());
		Container.RegisterController<StatusUIStatusController>(this.StatusUIStatusController);
		Container.RegisterViewModelManager<IllustUIViewModel>(new ViewModelManager<IllustUIViewModel>());
		Container.RegisterController<IllustUIController>(this.IllustUIController);
		Container.RegisterViewModelManager<IllustUIIllustViewModel>(new ViewModelManager<IllustUIIllustViewModel>());
		Container.RegisterController<IllustUIIllustController>(this.IllustUIIllustController);
		Container.RegisterViewModelManager<MinigameUIViewModel>(new ViewModelManager<MinigameUIViewModel>());
		Container.RegisterController<MinigameUIController>(this.MinigameUIController);
		Container.RegisterViewModelManager<BuffUIViewModel>(new ViewModelManager<BuffUIViewModel>());
		Container.RegisterController<BuffUIController>(this.BuffUIController);
		Container.RegisterViewModelManager<EndingUIViewModel>(new ViewModelManager<EndingUIViewModel>());
		Container.RegisterController<EndingUIController>(this.EndingUIController);
		Container.RegisterViewModelManager<FieldCamControlViewModel>(new ViewModelManager<FieldCamControlViewModel>());
		Container.RegisterController<FieldCamControlController>(this.FieldCamControlController);
		Container.RegisterViewModelManager<BasketUIViewModel>(new ViewModelManager<BasketUIViewModel>());
		Container.RegisterController<BasketUIController>(this.BasketUIController);
		Container.RegisterViewModelManager<ModalPopupUIViewModel>(new ViewModelManager<ModalPopupUIViewModel>());
		Container.RegisterController<ModalPopupUIController>(this.ModalPopupUIController);
		Container.RegisterViewModelManager<StoryReviewUIViewModel>(new ViewModelManager<StoryReviewUIViewModel>());
		Container.RegisterController<StoryReviewUIController>(this.StoryReviewUIController);
		Container.RegisterViewModelManager<IAPShopUIViewModel>(new ViewModelManager<IAPShopUIViewModel>());
		Container.RegisterController<IAPShopUIController>(this.IAPShopUIController);
        // Reading GalleryUI here creates the view model through CreateViewModel if nothing has
        // read it yet. It is registered under "GalleryUI", the same name its Inject attribute
        // uses.
        Container.RegisterViewModel<GalleryUIViewModel>(GalleryUI,"GalleryUI");
	}
}

/// <summary>
/// Concrete loader whose Load only forwards to the base, so it registers exactly what
/// UISubsystemLoaderBase.Load registers.
/// </summary>
public class UISubsystemLoader : UISubsystemLoaderBase {
    public UISubsystemLoader() {

    }
    public override void Load() {
        base.Load();
    }
}
