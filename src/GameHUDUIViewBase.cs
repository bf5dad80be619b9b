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
/// A partial view implementation for the 'GameHUDUI' view.
/// </summary>
public partial class GameHUDUIViewBase : BaseUIView 
{
	
	/// <summary>
	/// This flag determines if the command 'ShowVirtualJoystickCommand' will be bound to the 'ShowVirtualJoystickExecuted' method.This value is determined by the toggle button in the designer's command settings.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("ShowVirtualJoystick")]
	public bool _BindShowVirtualJoystick = true;

	/// <summary>
	/// The base type for the view model.
	/// </summary>
	public override string DefaultIdentifier
	{
		get
		{
			// Fixed string rather than base.DefaultIdentifier; changing it changes the identifier
			// every instance of this view reports.
			return "GameHUDUI";
		}
	}
	
	/// <summary>
	/// The base type for the view model.
	/// </summary>
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(GameHUDUIViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public GameHUDUIViewModel GameHUDUI
	{
		get
		{
			// Direct cast: a view model of another type throws InvalidCastException, and no model
			// gives null.
			return (GameHUDUIViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'GameHUDUI' view and its 'GameHUDUIViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		// Only the base initialization runs; the view model gets no inspector values from this
		// view.
		base.InitializeViewModel(model);
		// Custom view model initialization here.
	}
	
	/// <summary>
	/// This method will automatically bind properties from the view model to the target view.  Code bindings, control initialization, or any type of logic which needs to be run once regardless if the view model was created or resumed from a suspended state.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		// With the designer toggle off, ShowVirtualJoystickExecuted is never called when the
		// command fires.
		if (this._BindShowVirtualJoystick)
		{
			this.BindCommandExecuted<ShowVirtualJoystickCommand>(this.GameHUDUI.ShowVirtualJoystick, ShowVirtualJoystickExecuted);
		}
	}
	
	/// <summary>
	/// Entry point for the 'ShowVirtualJoystickCommand' command.
	/// </summary>
	public virtual void ShowVirtualJoystickExecuted(ShowVirtualJoystickCommand command)
	{
	}
	
	
	/// <summary>
	/// Executes the show virtual joystick method.
	/// </summary>
	public virtual void ExecuteShowVirtualJoystick()
	{
		var command = new ShowVirtualJoystickCommand();
		// Sender is set before OnNext so subscribers see the issuing view model.
		command.Sender = this.GameHUDUI;
		this.GameHUDUI.ShowVirtualJoystick.OnNext(command);
	}

	/// <summary>
	/// Executes the show virtual joystick method.
	/// </summary>
	public virtual void ExecuteShowVirtualJoystick(ShowVirtualJoystickCommand command)
	{
		// Any Sender already on the passed command is overwritten with this view's model.
		command.Sender = this.GameHUDUI;
		this.GameHUDUI.ShowVirtualJoystick.OnNext(command);
	}
}
