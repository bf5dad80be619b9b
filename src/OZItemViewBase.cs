/*
 * Item view for OZItemViewModel that exposes an OZItemTriggerBoxVC component. The getter returns
 * the serialized reference if set and otherwise ensures one on the same GameObject on first
 * access. Data and bindings come unchanged from BaseItemView.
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

	public class OZItemViewBase : BaseItemView
	{
    	
    
    	[SerializeField]
    	private OZItemTriggerBoxVC _OZItemTriggerBoxVC;
    

		
		public OZItemViewBase ()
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
			get { return typeof(OZItemViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public OZItemViewModel OZItem
		{
			get { return (OZItemViewModel)ViewModelObject; }
		}
        
        public virtual OZItemTriggerBoxVC OZItemTriggerBoxVC
        {
        	// Stores the EnsureComponent result in the field, so only a read that finds the field
        	// empty touches the GameObject.
        	get { return _OZItemTriggerBoxVC != null ? _OZItemTriggerBoxVC : (_OZItemTriggerBoxVC = ViewBindings.EnsureComponent<OZItemTriggerBoxVC>(this.gameObject)); }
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
