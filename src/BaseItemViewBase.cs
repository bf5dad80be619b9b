/*
 * Ties the item view to BaseItemViewModel. ViewModelType and the BaseItem accessor both name that
 * type, while InitializeViewModel and Bind only defer to BaseObjectView, so an item carries just
 * the base object's data and bindings.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using Invert.Core;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using uFrame.MVVM.Services;
using UnityEngine.SceneManagement;

	public class BaseItemViewBase : BaseObjectView
	{
        
		
		public BaseItemViewBase ()
		{
		}

        
		public override string DefaultIdentifier
		{
			get
			{
				return base.DefaultIdentifier;
			}
		}
	
		public override System.Type ViewModelType
		{
			get { return typeof(BaseItemViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public BaseItemViewModel BaseItem
		{
			// The cast throws InvalidCastException if the bound view model is not a
			// BaseItemViewModel.
			get { return (BaseItemViewModel)ViewModelObject; }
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
