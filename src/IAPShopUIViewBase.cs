using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

/// <summary>
/// A partial view implementation for the 'IAPShopUI' view (the in-app purchase shop popup).
/// </summary>
public partial class IAPShopUIViewBase : BasePopupUIView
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
			return typeof(IAPShopUIViewModel);
		}
	}

	/// <summary>
	/// This property will automatically resolve the view model assigned by this view.
	/// </summary>
	public IAPShopUIViewModel IAPShopUI
	{
		get
		{
			return (IAPShopUIViewModel)ViewModelObject;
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
