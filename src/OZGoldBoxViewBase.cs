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
/// A partial view implementation for the 'OZGoldBox' view.
/// </summary>
public partial class OZGoldBoxViewBase : BaseItemView 
{
    
	/// <summary>
	/// Gold the player will get when touching the object
	/// </summary>
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[UnityEngine.SerializeField]
	public int _Gold;
	
	/// <summary>
	/// Can be set in the inspector; otherwise filled on first read of OZGoldBoxTriggerBoxVC.
	/// </summary>
	[SerializeField]
	private OZGoldBoxTriggerBoxVC _OZGoldBoxTriggerBoxVC;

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
			return typeof(OZGoldBoxViewModel);
		}
	}
	
	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public OZGoldBoxViewModel OZGoldBox
	{
		get
		{
			return (OZGoldBoxViewModel)ViewModelObject;
		}
	}
	public virtual OZGoldBoxTriggerBoxVC OZGoldBoxTriggerBoxVC
    {
        get
        {
            // The ?? test is a plain reference check, so a destroyed component still cached is
            // returned rather than looked up again.
            return _OZGoldBoxTriggerBoxVC != null ? _OZGoldBoxTriggerBoxVC : (_OZGoldBoxTriggerBoxVC = ViewBindings.EnsureComponent<OZGoldBoxTriggerBoxVC>(gameObject));
        }
    }
	/// <summary>
	/// This virtual method is an entry point for initialization logic for the 'OZGoldBox' view and its 'OZGoldBoxViewModel'.
	/// </summary>
	/// <param name="model">
	/// The newly created view model
	/// </param>
	protected override void InitializeViewModel(ViewModel model) 
	{
		base.InitializeViewModel(model);
		var concreteModel = ((OZGoldBoxViewModel)(model));
		// Gold is copied once; no binding reflects later model changes in this view.
		concreteModel.Gold = this._Gold;
		// Custom view model initialization here.
	}
	
	/// <summary>
	/// This method will automatically bind properties from the view model to the target view.  Code bindings, control initialization, or any type of logic which needs to be run once regardless if the view model was created or resumed from a suspended state.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
	}
}
