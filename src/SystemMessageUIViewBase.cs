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
/// A partial view implementation for the 'SystemMessageUI' view.
/// </summary>
public partial class SystemMessageUIViewBase : BaseUIView 
{
    
	/// <summary>
	/// Duration to display system message.
	/// </summary>
	[UnityEngine.SerializeField]
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public float _Duration;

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
			return typeof(SystemMessageUIViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public SystemMessageUIViewModel SystemMessageUI
	{
		get
		{
			// Direct cast: a view model of another type throws InvalidCastException.
			return (SystemMessageUIViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'SystemMessageUI' view and its 'SystemMessageUIViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		base.InitializeViewModel(model);
		var concreteModel = ((SystemMessageUIViewModel)(model));
		// Duration is copied once at initialization; with no binding, later model changes never
		// reach this view.
		concreteModel.Duration = this._Duration;
		// Custom view model initialization here.
	}
	
	/// <summary>
	/// This method will automatically bind properties from the view model to the target view.  Code bindings, control initialization, or any type of logic which needs to be run once regardless if the view model was created or resumed from a suspended state.
	/// </summary>
	public override void Bind()
	{
		// No bindings of its own beyond the base ones.
		base.Bind();
	}
}
