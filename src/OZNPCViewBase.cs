/*
 * NPC view layered on OZCharacterView. It lazily provides two trigger-box components and copies a
 * TextMeshPro label reference into the OZNPCViewModel at initialization. Both component getters
 * return the serialized reference when set, and otherwise call EnsureComponent on this GameObject
 * and cache the result for later reads. Binding adds nothing beyond the character bindings.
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

	public class OZNPCViewBase : OZCharacterView
	{
    	
    
    	[SerializeField]
    	private OZNPCTriggerBoxVC _OZNPCTriggerBoxVC;
    

    
    	[SerializeField]
    	private OZNPCAutoGossipTriggerBoxVC _OZNPCAutoGossipTriggerBoxVC;
    

        
    
	    /// <summary>
	    /// Unlike the other view-model fields in these views, this holds a scene component
	    /// reference, so the view model receives the label object itself rather than a plain value.
	    /// </summary>
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    [HideInInspector]
	    public TMPro.TextMeshProUGUI _TextName;
        
		
		public OZNPCViewBase ()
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
			get { return typeof(OZNPCViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public OZNPCViewModel OZNPC
		{
			get { return (OZNPCViewModel)ViewModelObject; }
		}
        
        public virtual OZNPCTriggerBoxVC OZNPCTriggerBoxVC
        {
        	// Cached after the first ensure, so repeated reads return the same component instance.
        	get { return _OZNPCTriggerBoxVC != null ? _OZNPCTriggerBoxVC : (_OZNPCTriggerBoxVC = ViewBindings.EnsureComponent<OZNPCTriggerBoxVC>(this.gameObject)); }
        }
        
        public virtual OZNPCAutoGossipTriggerBoxVC OZNPCAutoGossipTriggerBoxVC
        {
        	get { return _OZNPCAutoGossipTriggerBoxVC != null ? _OZNPCAutoGossipTriggerBoxVC : (_OZNPCAutoGossipTriggerBoxVC = ViewBindings.EnsureComponent<OZNPCAutoGossipTriggerBoxVC>(this.gameObject)); }
        }


        protected override void InitializeViewModel(ViewModel model)
        {
             base.InitializeViewModel(model);
            
			var instance = (OZNPCViewModel)model;
            // Runs after the whole base chain has copied the object and character fields.
            instance.TextName = _TextName;
        }
        
		public override void Bind()
		{
		    base.Bind();

		} 

	}
