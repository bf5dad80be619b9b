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
/// A partial view implementation for the 'IntroSceneRoot' view.
/// </summary>
public partial class IntroSceneRootViewBase : ViewBase 
{
    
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
			return typeof(IntroSceneRootViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public IntroSceneRootViewModel IntroSceneRoot
	{
		get
		{
			// Direct cast: a view model of another type throws InvalidCastException.
			return (IntroSceneRootViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'IntroSceneRoot' view and its 'IntroSceneRootViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		// Only base initialization runs; this view copies no inspector values into the model.
		base.InitializeViewModel(model);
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
