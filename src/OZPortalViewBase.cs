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
/// A partial view implementation for the 'OZPortal' view.
/// </summary>
public partial class OZPortalViewBase : BaseObjectView 
{
    
	/// <summary>
	/// Used to determine the text on the portal
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public OZPortalType _Type;
	
	/// <summary>
	/// Simple property that will determine if the player can enter the portal or not,
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public bool _IsLocked;
	
	/// <summary>
	/// Property that can be used to lock a group of portals.
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public bool _IsLevelGroupLocked;
	
	/// <summary>
	/// Copied into the model at initialization only; no binding pushes later changes back to this
	/// view.
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public string _LevelParameter;
	
	/// <summary>
	/// Can be set in the inspector; otherwise filled on first read of OZPortalTriggerBoxVC.
	/// </summary>
	[SerializeField]
	private OZPortalTriggerBoxVC _OZPortalTriggerBoxVC;
	
	/// <summary>
	/// Determines If the value should only be updated by the designer during a data-bind. Won't allow changes at runtime any any changes made won't take affect.  If the views is databound then this property will check the value during Start.
	/// </summary>
	[UFGroup("IsLocked")]
	[UnityEngine.Serialization.FormerlySerializedAs("_IsLockedonlyWhenChanged")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	protected bool _IsLockedOnlyWhenChanged;
	
	/// <summary>
	/// Determines If the value should only be updated by the designer during a data-bind. Won't allow changes at runtime any any changes made won't take affect.  If the views is databound then this property will check the value during Start.
	/// </summary>
	[UFGroup("IsLevelGroupLocked")]
	[UnityEngine.Serialization.FormerlySerializedAs("_IsLevelGroupLockedonlyWhenChanged")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	protected bool _IsLevelGroupLockedOnlyWhenChanged;
	
	/// <summary>
	/// This flag determines if the property 'IsLocked' will be bound to the view model.  This value is determined by the toggle button in the designer's property settings.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("IsLocked")]
	public bool _BindIsLocked = true;
	
	/// <summary>
	/// This flag determines if the property 'IsLevelGroupLocked' will be bound to the view model.  This value is determined by the toggle button in the designer's property settings.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("IsLevelGroupLocked")]
	public bool _BindIsLevelGroupLocked = true;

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
			return typeof(OZPortalViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public OZPortalViewModel OZPortal
	{
		get
		{
			return (OZPortalViewModel)ViewModelObject;
		}
	}

	
	public virtual OZPortalTriggerBoxVC OZPortalTriggerBoxVC
	{
		get
		{
			// The ?? test is a plain reference check, so a destroyed component still cached is
			// returned rather than looked up again.
			return _OZPortalTriggerBoxVC != null ? _OZPortalTriggerBoxVC : (_OZPortalTriggerBoxVC = ViewBindings.EnsureComponent<OZPortalTriggerBoxVC>(gameObject));
		}
	}
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'OZPortal' view and its 'OZPortalViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		base.InitializeViewModel(model);
		var concreteModel = ((OZPortalViewModel)(model));
		// All four values are copied once; only IsLocked and IsLevelGroupLocked have bindings, so
		// later changes to Type or LevelParameter call no hook on this view.
		concreteModel.Type = this._Type;
		concreteModel.IsLocked = this._IsLocked;
		concreteModel.IsLevelGroupLocked = this._IsLevelGroupLocked;
		concreteModel.LevelParameter = this._LevelParameter;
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
			this.BindProperty(this, this.OZPortal.IsLockedProperty, this.IsLockedChanged, this._IsLockedOnlyWhenChanged);
		}


		// Toggled separately from IsLocked; either binding can be off while the other stays on.
		if (this._BindIsLevelGroupLocked)
		{
			this.BindProperty(this, this.OZPortal.IsLevelGroupLockedProperty, this.IsLevelGroupLockedChanged, this._IsLevelGroupLockedOnlyWhenChanged);
		}
	}
	
	/// <summary>
	/// Empty hooks for subclasses, called by the bindings above.
	/// </summary>
	public virtual void IsLockedChanged(bool arg1)
	{
	}

	public virtual void IsLevelGroupLockedChanged(bool arg1)
	{
	}


	/// <summary>
	/// Executes the setup next level method.
	/// </summary>
	public virtual void ExecuteSetupNextLevel()
	{
		// The command carries no data besides Sender.
		var command = new SetupNextLevelCommand();
		command.Sender = this.OZPortal;
		this.OZPortal.SetupNextLevel.OnNext(command);
	}

	/// <summary>
	/// Executes the set is level group locked method.
	/// </summary>
	public virtual void ExecuteSetIsLevelGroupLocked()
	{
		// As above, only Sender is filled in.
		var command = new SetIsLevelGroupLockedCommand();
		command.Sender = this.OZPortal;
		this.OZPortal.SetIsLevelGroupLocked.OnNext(command);
	}

	/// <summary>
	/// Executes the setup next level method.
	/// </summary>
	public virtual void ExecuteSetupNextLevel(SetupNextLevelCommand command)
	{
		// Overwrites any Sender already on the passed command; other fields come from the caller.
		command.Sender = this.OZPortal;
		this.OZPortal.SetupNextLevel.OnNext(command);
	}
	/// <summary>
	/// Executes the set is level group locked method.
	/// </summary>
	public virtual void ExecuteSetIsLevelGroupLocked(SetIsLevelGroupLockedCommand command)
	{
		// Overwrites any Sender already on the passed command.
		command.Sender = this.OZPortal;
		this.OZPortal.SetIsLevelGroupLocked.OnNext(command);
	}
}
