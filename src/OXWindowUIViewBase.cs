/*
 * Binds a popup window view to OXWindowUIViewModel. Apart from naming that type and casting
 * ViewModelObject to it, initialization and binding are left to BasePopupUIView.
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

	public class OXWindowUIViewBase : BasePopupUIView
	{
        
    

    

    
		
		public OXWindowUIViewBase ()
		{
		}

        
		public override string DefaultIdentifier
		{
			get
			{
				// Returns the base identifier unchanged, unlike the player view, which returns a
				// fixed name.
				return base.DefaultIdentifier;
			}
		}
	
		public override System.Type ViewModelType
		{
			get { return typeof(OXWindowUIViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public OXWindowUIViewModel OXWindowUI
		{
			// Throws InvalidCastException if the bound model is not an OXWindowUIViewModel.
			get { return (OXWindowUIViewModel)ViewModelObject; }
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
