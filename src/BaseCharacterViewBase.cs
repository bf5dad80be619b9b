/*
 * Copies two inspector-set values, Speed and MinMoveDistance, into a BaseCharacterViewModel when
 * it is initialized, and can subscribe an overridable hook to speed changes. InitializeViewModel
 * lets BaseObjectView copy its fields first and then writes the character values. Bind also runs
 * the base bindings before adding the speed subscription, so subclasses see object and character
 * bindings together.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using Invert.Core;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using uFrame.MVVM.Services;
using UnityEngine.SceneManagement;

	public class BaseCharacterViewBase : BaseObjectView
	{
        
    
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    [HideInInspector]
	    public float _Speed;
        
	
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    [HideInInspector]
	    public float _MinMoveDistance;
        

		[UFGroup("Speed")]
		[SerializeField]
		[FormerlySerializedAs("_SpeedonlyWhenChanged")]
		[HideInInspector]
		protected bool _SpeedOnlyWhenChanged;
		    
    
		[UFToggleGroup("Speed")]
		[HideInInspector]
        public bool _BindSpeed = true;
		
		public BaseCharacterViewBase ()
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
			get { return typeof(BaseCharacterViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public BaseCharacterViewModel BaseCharacter
		{
			get { return (BaseCharacterViewModel)ViewModelObject; }
		}


        protected override void InitializeViewModel(ViewModel model)
        {
             base.InitializeViewModel(model);
            
			var instance = (BaseCharacterViewModel)model;
            // Plain assignments, so the serialized values replace whatever the model held before
            // initialization.
            instance.Speed = _Speed;
			instance.MinMoveDistance = _MinMoveDistance;
        }
        
		public override void Bind()
		{
		    base.Bind();

			// If _BindSpeed is false no subscription is made and this class never calls
			// SpeedChanged; _SpeedOnlyWhenChanged is passed through unchanged as BindProperty's
			// third argument.
			if(_BindSpeed)
			{
			    this.BindProperty(BaseCharacter.SpeedProperty,(System.Action<float>) this.SpeedChanged,_SpeedOnlyWhenChanged);
			}
		} 

        /// <summary>
        /// Empty by default; subclasses override it to react to each speed value the binding
        /// delivers.
        /// </summary>
        public virtual void SpeedChanged( float arg1){}

	}
