/*
 * Extends the character view with two inspector-set values, IsFellow and NameInOz, which are
 * copied into an OZCharacterViewModel during initialization after BaseCharacterView has copied its
 * own. Bind adds nothing beyond the character bindings.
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

	public class OZCharacterViewBase : BaseCharacterView
	{
        
    
	    [SerializeField]
	    [UFGroup("View Model Properties")]
	    [HideInInspector]
	    public bool _IsFellow;
        
	
	    [SerializeField]
	    [HideInInspector]
	    [UFGroup("View Model Properties")]
	    public string _NameInOz;
        
		
		public OZCharacterViewBase ()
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
			get { return typeof(OZCharacterViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public OZCharacterViewModel OZCharacter
		{
			get { return (OZCharacterViewModel)ViewModelObject; }
		}


        protected override void InitializeViewModel(ViewModel model)
        {
             // Base initialization runs first, so the object and character fields are already set
             // when IsFellow and NameInOz are written.
             base.InitializeViewModel(model);
            
			// The cast throws if the model is not an OZCharacterViewModel or a subtype.
			var instance = (OZCharacterViewModel)model;
            instance.IsFellow = _IsFellow;
			instance.NameInOz = _NameInOz;
        }
        
		public override void Bind()
		{
		    base.Bind();

		} 

	}
