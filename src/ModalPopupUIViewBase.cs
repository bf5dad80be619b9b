using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using UniRx;

/// <summary>
/// A partial view implementation for the 'ModalPopupUI' view. It adds nothing to BasePopupUIView
/// except the ModalPopupUIViewModel type.
/// </summary>
public partial class ModalPopupUIViewBase : BasePopupUIView
{
	public override System.String DefaultIdentifier
	{
		get
		{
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
			return typeof(ModalPopupUIViewModel);
		}
	}

	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.  Either in the designer or programmatically.
	/// </summary>
	public ModalPopupUIViewModel ModalPopupUI
	{
		get
		{
			// Direct cast: a view model of another type throws InvalidCastException.
			return (ModalPopupUIViewModel)ViewModelObject;
		}
	}

	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);
	}

	public override void Bind()
	{
		base.Bind();
	}
}
