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
/// A partial view implementation for the 'GameMessagePiece' view.
/// </summary>
public partial class GameMessagePieceViewBase : ViewBase 
{
	
	/// <summary>
	/// A component reference handed to the model as-is, not a copy of its text.
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public TMPro.TextMeshProUGUI _TextMessage;
	
	/// <summary>
	/// Message Canvas Group Reference.
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public CanvasGroup _MessageCanvasGroup;
	
	/// <summary>
	/// Determines if the Message Piece is active.
	/// </summary>
	[UFGroup("View Model Properties")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	public bool _IsActive;
	
	/// <summary>
	/// Determines If the value should only be updated by the designer during a data-bind. Won't allow changes at runtime any any changes made won't take affect.  If the views is databound then this property will check the value during Start.
	/// </summary>
	[UFGroup("IsActive")]
	[UnityEngine.Serialization.FormerlySerializedAs("_IsActiveonlyWhenChanged")]
	[UnityEngine.SerializeField]
	[HideInInspector]
	protected bool _IsActiveOnlyWhenChanged;
	
	/// <summary>
	/// This flag determines if the property 'IsActive' will be bound to the view model.  This value is determined by the toggle button in the designer's property settings.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("IsActive")]
	public bool _BindIsActive = true;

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
			return typeof(GameMessagePieceViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public GameMessagePieceViewModel GameMessagePiece
	{
		get
		{
			// Direct cast: a view model of another type throws InvalidCastException.
			return (GameMessagePieceViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'GameMessagePiece' view and its 'GameMessagePieceViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		base.InitializeViewModel(model);
		var concreteModel = ((GameMessagePieceViewModel)(model));
		// The model gets references to these scene components; an unassigned field leaves the
		// model property null.
		concreteModel.TextMessage = this._TextMessage;
		concreteModel.MessageCanvasGroup = this._MessageCanvasGroup;
		// IsActive is seeded here; the binding below carries later changes.
		concreteModel.IsActive = this._IsActive;
		// Custom view model initialization here.
	}

	/// <summary>
	/// This method will automatically bind properties from the view model to the target view.  Code bindings, control initialization, or any type of logic which needs to be run once regardless if the view model was created or resumed from a suspended state.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		// With the toggle off, this view never calls IsActiveChanged.
		if (this._BindIsActive)
		{
			// The last argument passes the designer's only-when-changed setting for IsActive.
			this.BindProperty(this, this.GameMessagePiece.IsActiveProperty, this.IsActiveChanged, this._IsActiveOnlyWhenChanged);
		}
	}
	
	/// <summary>
	/// Empty hook for subclasses, called by the IsActive binding.
	/// </summary>
	public virtual void IsActiveChanged(bool arg1)
	{
	}
	
	
	/// <summary>
	/// Executes the reset game message piece method.
	/// </summary>
	public virtual void ExecuteResetGameMessagePiece()
	{
		// The command carries no data besides Sender.
		var command = new ResetGameMessagePieceCommand();
		command.Sender = this.GameMessagePiece;
		this.GameMessagePiece.ResetGameMessagePiece.OnNext(command);
	}

	/// <summary>
	/// Executes the reset game message piece method.
	/// </summary>
	public virtual void ExecuteResetGameMessagePiece(ResetGameMessagePieceCommand command)
	{
		// Overwrites any Sender already on the passed command.
		command.Sender = this.GameMessagePiece;
		this.GameMessagePiece.ResetGameMessagePiece.OnNext(command);
	}
}
