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
/// A partial view implementation for the 'GameManager' view.
/// </summary>
public partial class GameManagerViewBase : ViewBase 
{
	
	/// <summary>
	/// The current game's main status.
	/// </summary>
	[UnityEngine.SerializeField]
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public GameStatus _GameStatus;
	
	/// <summary>
	/// The previous game's main status.
	/// </summary>
	[UnityEngine.SerializeField]
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public GameStatus _PrevGameStatus;
	
	///<summary>
	///Event Manager
	///</summary>
	[UnityEngine.SerializeField]
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public ViewBase _EventManager;

	
	
	/// <summary>
	/// The base type for the view model.
	/// </summary>
	public override string DefaultIdentifier
	{
		get
		{
			// Fixed string rather than base.DefaultIdentifier, unlike most views here.
			return "GameManager";
		}
	}
	
	/// <summary>
	/// The base type for the view model.
	/// </summary>
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(GameManagerViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public GameManagerViewModel GameManager
	{
		get
		{
			return (GameManagerViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'GameManager' view and its 'GameManagerViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		base.InitializeViewModel(model);
		// Throws InvalidCastException if the model is not a GameManagerViewModel.
		var concreteModel = ((GameManagerViewModel)(model));
		// Inspector values are copied once here; later edits to these fields do not reach the
		// model.
		concreteModel.GameStatus = this._GameStatus;
		concreteModel.PrevGameStatus = this._PrevGameStatus;
		// An unassigned field gives null, and so does an assigned view whose model is not an
		// EventManagerViewModel, since the as-cast does not throw.
		concreteModel.EventManager = ((this._EventManager == null)
					? (null)
					: Services.ViewService.FetchViewModel(this._EventManager) as EventManagerViewModel);
		// Custom view model initialization here.
	}
	
	/// <summary>
	/// This method will automatically bind properties from the view model to the target view.  Code bindings, control initialization, or any type of logic which needs to be run once regardless if the view model was created or resumed from a suspended state.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
	}
	
	
	/// <summary>
	/// Executes the reset collection method.
	/// </summary>
	public virtual void ExecuteResetCollection()
	{
		var command = new ResetCollectionCommand();
		// Sender is set before OnNext so subscribers see the issuing view model.
		command.Sender = this.GameManager;
		this.GameManager.ResetCollection.OnNext(command);
	}

	/// <summary>
	/// Executes the reset collection method.
	/// </summary>
	public virtual void ExecuteResetCollection(ResetCollectionCommand command)
	{
		// Overwrites any Sender already on the passed command.
		command.Sender = this.GameManager;
		this.GameManager.ResetCollection.OnNext(command);
	}
	/// <summary>
	/// Executes the remove item in game manager collection method.
	/// </summary>
	public virtual void ExecuteRemoveItemInGameManagerCollection(RemoveItemInGameManagerCollectionCommand command)
	{
		// Item and CollectionType come from the caller; only Sender is set here.
		command.Sender = this.GameManager;
		this.GameManager.RemoveItemInGameManagerCollection.OnNext(command);
	}
}
