using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Converters;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.Serialization;
using uFrame.MVVM.Bindings;
using Invert.Data;

/// <summary>
/// A partial view implementation for the 'OZTeleport' view.
/// </summary>
public partial class OZTeleportViewBase : BaseObjectView 
{
    
	
	/// <summary>
	/// Can be set in the inspector; otherwise filled on first read of OZTeleportTriggerBoxVC.
	/// </summary>
	[SerializeField]
	private OZTeleportTriggerBoxVC _OZTeleportTriggerBoxVC;
	
	/// <summary>
	/// Simple property that will determine if the player can enter the teleport or not,
	/// </summary>
	[UnityEngine.SerializeField]
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public bool _IsLocked;
	
	/// <summary>
	/// Determines If the value should only be updated by the designer during a data-bind. Won't allow changes at runtime any any changes made won't take affect.  If the views is databound then this property will check the value during Start.
	/// </summary>
	[UFGroup("IsLocked")]
	[UnityEngine.Serialization.FormerlySerializedAs("_IsLockedonlyWhenChanged")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	protected bool _IsLockedOnlyWhenChanged;
	
	/// <summary>
	/// This flag determines if the property 'IsLocked' will be bound to the view model.  This value is determined by the toggle button in the designer's property settings.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("IsLocked")]
	public bool _BindIsLocked = true;

	public override System.String DefaultIdentifier
	{
		get
		{
			// Defers to the base identifier, unlike views that return a fixed string.
			return base.DefaultIdentifier;
		}
	}
	
	/// <summary>
	/// The base type for the view model.
	/// </summary>
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(OZTeleportViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public OZTeleportViewModel OZTeleport
	{
		get
		{
			// Direct cast: a view model of another type throws InvalidCastException.
			return (OZTeleportViewModel)ViewModelObject;
		}
	}

	
	public virtual OZTeleportTriggerBoxVC OZTeleportTriggerBoxVC
	{
		get
		{
			// The ?? test is a plain reference check, so a destroyed component still cached is
			// returned rather than looked up again.
			return _OZTeleportTriggerBoxVC != null ? _OZTeleportTriggerBoxVC : (_OZTeleportTriggerBoxVC = ViewBindings.EnsureComponent<OZTeleportTriggerBoxVC>(gameObject));
		}
	}
	
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'OZTeleport' view and its 'OZTeleportViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		base.InitializeViewModel(model);
		var concreteModel = ((OZTeleportViewModel)(model));
		// Seeds the model once; the binding below carries later changes.
		concreteModel.IsLocked = this._IsLocked;
		// Custom view model initialization here.
	}
	
	/// <summary>
	/// This method will automatically bind properties from the view model to the target view.  Code bindings, control initialization, or any type of logic which needs to be run once regardless if the view model was created or resumed from a suspended state.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		if (this._BindIsLocked)
		{
			// The last argument passes the designer's only-when-changed setting for IsLocked.
			this.BindProperty(this, this.OZTeleport.IsLockedProperty, this.IsLockedChanged, this._IsLockedOnlyWhenChanged);
		}
	}
	
	/// <summary>
	/// Empty hook for subclasses, called by the IsLocked binding.
	/// </summary>
	public virtual void IsLockedChanged(bool arg1)
	{
	}
}
